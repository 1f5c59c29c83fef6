using UnityEngine;

public class DeviceChecking : MonoBehaviour
{
    bool startFPS;
    float totalTime;
    int fpscounted;
    int delayedFrames = 2;

    void Start()
    {
        Invoke("WaitAndStartFPSCount", 0.2f); 
    }

    void WaitAndStartFPSCount()
    {
        startFPS = true;
    }

    void Update()
    {
        if (!startFPS)
            return;

        if (delayedFrames>0)
        {
            delayedFrames--;
            return;
        }

        totalTime += Time.deltaTime;
        fpscounted++;
        if (fpscounted > 59)
        {
            enabled = false;
            Calculate();
            return;
        }
    }

    void Calculate()
    {
        int x = GetGrade();
        bool hasHighEnd = HasHighEndGPU();



        GameStatus gameStatus = GameManager.Instance.GetGameStatus();
        if (!gameStatus.savedProperties.qualityOverwritten)
        {

            if (totalTime < 2.0f)
                gameStatus.savedProperties.qualityHigh = true;
            else
            if (totalTime > 2.3f)
            {
                gameStatus.savedProperties.qualityHigh = false;
            }
            else
            {
                gameStatus.savedProperties.qualityHigh = x > 8;
                gameStatus.savedProperties.qualityHigh &= hasHighEnd;
            }
            gameStatus.SaveGameStatus();
        }
    }
    //Use this for now until we find a better method
    bool HasHighEndGPU()
    {
        bool x = false;


        x = false;
        int numberFromGrahicsDevice = GetNumberFromString(SystemInfo.graphicsDeviceName);
        if (numberFromGrahicsDevice <= 20)
        {
            numberFromGrahicsDevice = 10000;
        }

        //opengl es (intel hd 3000 (ivy bridge mac book pro) gpu
        if (numberFromGrahicsDevice == 0)
        {
            numberFromGrahicsDevice = 0;
        }

        if (SystemInfo.deviceType == DeviceType.Console || SystemInfo.deviceType == DeviceType.Desktop)
        {
            return true;
        }
        if (SystemInfo.graphicsDeviceVendor.IndexOf("Imagination") >= 0)
        {
            x = (numberFromGrahicsDevice > 540);

        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("Qualcom") >= 0)
        {
            x = (numberFromGrahicsDevice > 205);
        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("ARM") >= 0)
        {
            x = (numberFromGrahicsDevice > 300);// need tegra2, and midgard
        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("Broadcom") >= 0)
        {
            x = (numberFromGrahicsDevice > 2763);
        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("NVIDIA") >= 0)
        {
            return true;
        }
        else
        {
            x = false;
        }

        return x;
    }

    int GetGrade()
    {
        int x = 0;
        if (SystemInfo.systemMemorySize >= 1024)
            x = 10;
        if (SystemInfo.systemMemorySize < 400)
            x = -10; // no high end device have < 512 ram
        if (SystemInfo.systemMemorySize > 400 && SystemInfo.systemMemorySize <= 550)
            x = 2; // experimental, mostly tegra 2 tablets
        if (SystemInfo.systemMemorySize > 550 && SystemInfo.systemMemorySize <= 700)
            x = 4;
        if (SystemInfo.systemMemorySize > 700 && SystemInfo.systemMemorySize < 1024)
            x = 6;

        if (SystemInfo.systemMemorySize >= 300)
            x += 2;
        if (SystemInfo.systemMemorySize < 170)
            x = -1; // too small device

        if (SystemInfo.processorCount == 1)
            x -= 3;
        if (SystemInfo.processorCount >= 3)
            x += SystemInfo.processorCount;

        if (SystemInfo.supportsShadows)
            x += 3; // they are costly so usually added together

        if (SystemInfo.npotSupport == NPOTSupport.Restricted)//limits texture sizes
            x -= 3;
        if (SystemInfo.npotSupport == NPOTSupport.None)//limits texture sizes
            x -= 6;

        int OpenGLV = GetNumberFromString(SystemInfo.graphicsDeviceVersion);
        if (OpenGLV >= 3)
            x += 2; // low end devices. we could treat it in the .Net class that expose that here as an invalid device
        if (OpenGLV == 1)
            x -= 2;

        if (SystemInfo.maxTextureSize < 4000)
            x -= 2;
        else
            if (SystemInfo.maxTextureSize > 5000)
            x += 2;
        if (SystemInfo.graphicsShaderLevel < 30)
            x -= 3;
        else
            if (SystemInfo.graphicsShaderLevel >= 40)
            x += 3;
        return x;
    }
    public static int getAPIFromString(string operatingSystem)
    {
        int i = operatingSystem.IndexOf("API-");
        if (i == -1)
            return -1;
        string stringAPI = operatingSystem.Substring(i + 4, 2);
        int APIinInt = 0;
        bool num = int.TryParse(stringAPI, out APIinInt);
        if (num)
        {
            return APIinInt;
        }
        return -1;
    }

    int GetNumberFromString(string stringToParse)
    {
        int indx = 0;
        string number = string.Empty;
        bool found = char.IsDigit(stringToParse[0]);

        for (int i = 0; i < stringToParse.Length; ++i)
        {
            if (char.IsDigit(stringToParse[i]))
            {
                if (found)
                    number += stringToParse[i];
                else
                {
                    number = stringToParse[i].ToString();
                    found = true;
                }
            }
            else
                if (found)
                break;
        }
        int.TryParse(number, out indx);
        return indx;
    }
}
