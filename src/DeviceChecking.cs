/*
 * Grades the device's graphics capability and stores a quality choice in the saved game state.
 * Start waits 0.2 seconds. Update then skips two frames, sums frame times over the next 60 frames,
 * disables itself and calls Calculate once. Calculate decides from the measured time alone when
 * the device is clearly fast or slow. In between, it combines a hardware score from GetGrade with
 * HasHighEndGPU. A quality the player set by hand is never replaced.
 */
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
        // The check comes after the increment, so exactly 60 frame times are summed before the
        // component disables itself.
        if (fpscounted > 59)
        {
            enabled = false;
            Calculate();
            return;
        }
    }

    void Calculate()
    {
        int grade = GetGrade();
        bool hasHighEnd = HasHighEndGPU();



        GameStatus gameStatus = GameManager.Instance.GetGameStatus();
        if (!gameStatus.savedProperties.qualityOverwritten)
        {

            // 60 frames in under 2.0 seconds averages above 30 fps and gives high quality; more
            // than 2.3 seconds, about 26 fps or less, gives low.
            if (totalTime < 2.0f)
                gameStatus.savedProperties.qualityHigh = true;
            else
            if (totalTime > 2.3f)
            {
                gameStatus.savedProperties.qualityHigh = false;
            }
            else
            {
                // In the band between, high quality needs both a grade above 8 and a high-end GPU.
                gameStatus.savedProperties.qualityHigh = grade > 8;
                gameStatus.savedProperties.qualityHigh &= hasHighEnd;
            }
            gameStatus.SaveGameStatus();
        }
    }
    //Use this for now until we find a better method
    bool HasHighEndGPU()
    {
        bool highEnd = false;


        highEnd = false;
        // Uses the first run of digits in the device name. A result of 20 or less, including 0
        // when the name has no digits, is raised to 10000 and so passes every vendor threshold
        // below.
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
        // Vendor matches are case-sensitive substring searches tried in order, and any unmatched
        // vendor gives false; e.g. a vendor containing "ARM" with device number 400 gives 400 >
        // 300, true.
        if (SystemInfo.graphicsDeviceVendor.IndexOf("Imagination") >= 0)
        {
            highEnd = (numberFromGrahicsDevice > 540);

        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("Qualcom") >= 0)
        {
            highEnd = (numberFromGrahicsDevice > 205);
        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("ARM") >= 0)
        {
            highEnd = (numberFromGrahicsDevice > 300);// need tegra2, and midgard
        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("Broadcom") >= 0)
        {
            highEnd = (numberFromGrahicsDevice > 2763);
        }
        else if (SystemInfo.graphicsDeviceVendor.IndexOf("NVIDIA") >= 0)
        {
            return true;
        }
        else
        {
            highEnd = false;
        }

        return highEnd;
    }

    int GetGrade()
    {
        int grade = 0;
        // Starts from a memory band, then adjusts for cores, shadows, NPOT support, API version,
        // texture size and shader level. E.g. 2048 MB, 4 cores, shadows, full NPOT, version 3,
        // texture size 4096 and shader level 50 give 10+2+4+3+2+0+3 = 24.
        if (SystemInfo.systemMemorySize >= 1024)
            grade = 10;
        if (SystemInfo.systemMemorySize < 400)
            grade = -10; // no high end device have < 512 ram
        if (SystemInfo.systemMemorySize > 400 && SystemInfo.systemMemorySize <= 550)
            grade = 2; // experimental, mostly tegra 2 tablets
        if (SystemInfo.systemMemorySize > 550 && SystemInfo.systemMemorySize <= 700)
            grade = 4;
        if (SystemInfo.systemMemorySize > 700 && SystemInfo.systemMemorySize < 1024)
            grade = 6;

        // Exactly 400 MB matches no band above and keeps 0 before this +2; below 170 MB the grade
        // is reset to -1 whatever the bands gave.
        if (SystemInfo.systemMemorySize >= 300)
            grade += 2;
        if (SystemInfo.systemMemorySize < 170)
            grade = -1; // too small device

        if (SystemInfo.processorCount == 1)
            grade -= 3;
        if (SystemInfo.processorCount >= 3)
            grade += SystemInfo.processorCount;

        if (SystemInfo.supportsShadows)
            grade += 3; // they are costly so usually added together

        if (SystemInfo.npotSupport == NPOTSupport.Restricted)//limits texture sizes
            grade -= 3;
        if (SystemInfo.npotSupport == NPOTSupport.None)//limits texture sizes
            grade -= 6;

        int OpenGLV = GetNumberFromString(SystemInfo.graphicsDeviceVersion);
        if (OpenGLV >= 3)
            grade += 2; // low end devices. we could treat it in the .Net class that expose that here as an invalid device
        if (OpenGLV == 1)
            grade -= 2;

        if (SystemInfo.maxTextureSize < 4000)
            grade -= 2;
        else
            if (SystemInfo.maxTextureSize > 5000)
            grade += 2;
        if (SystemInfo.graphicsShaderLevel < 30)
            grade -= 3;
        else
            if (SystemInfo.graphicsShaderLevel >= 40)
            grade += 3;
        return grade;
    }
    public static int getAPIFromString(string operatingSystem)
    {
        // Reads the two characters after "API-" as the level, e.g. "API-23" gives 23; returns -1
        // when the marker is absent or those characters do not parse.
        int i = operatingSystem.IndexOf("API-");
        if (i == -1)
            return -1;
        string stringAPI = operatingSystem.Substring(i + 4, 2);
        int APIinInt = 0;
        bool parsed = int.TryParse(stringAPI, out APIinInt);
        if (parsed)
        {
            return APIinInt;
        }
        return -1;
    }

    int GetNumberFromString(string stringToParse)
    {
        int indx = 0;
        string number = string.Empty;
        // Expects a non-empty string, since it reads the first character before looping. Returns
        // the first run of digits, e.g. "OpenGL ES 3.0" gives 3, and returns 0 when there are no
        // digits or the number does not fit an int.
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
