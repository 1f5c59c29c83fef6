// Stand-in of Unity's Android bridge and of what stands behind it: the game's activity and the carrier billing
// SDK (UnityPlayer.currentActivity), android.os.Environment and the window. No payment is ever made: pay answers
// unpaid through ScriptsHolder.JavaPayResult, unless a test's own call sets paid.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		// Only a test sets this, to have the billing SDK answer paid.
		public static bool paid;

		private string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)this.Answer(methodName, args);
		}

		public void Call(string methodName, params object[] args)
		{
			this.Answer(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)this.Answer(methodName, args);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			this.Answer(methodName, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)this.Answer(fieldName, new object[0]);
		}

		private object Answer(string name, object[] args)
		{
			switch (name)
			{
			case "currentActivity":
				return new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
			case "getTitle":
				return "Game";
			case "getProviderCode":
				return Host.providerCode;
			case "getPackageName":
				return Host.packageName;
			case "pay":
				Debug.Log("billing SDK: pay " + args[0] + (AndroidJavaObject.paid ? ", paid" : ", unpaid"));
				GameObject.Find("ScriptsHolder").SendMessage("JavaPayResult", AndroidJavaObject.paid ? "1" : "0");
				return null;
			case "moreGame":
			case "exit":
			case "showAD":
			case "hideAD":
				Debug.Log("billing SDK: " + name);
				return null;
			case "runOnUiThread":
				((AndroidJavaRunnable)args[0])();
				return null;
			case "getWindow":
				return new AndroidJavaObject("android.view.Window");
			case "addFlags":
				return null;
			case "getExternalStorageDirectory":
				return new AndroidJavaObject("java.io.File");
			case "getPath":
				return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			}
			throw new InvalidOperationException(this.className + " has no " + name);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
