/*
 * Runs the Windows disk cleanup tool unattended, then runs CCleaner automatically if it is found
 * under Program Files, and waits for each to finish before restoring the console title. Static
 * fields carry the detected executable path and install flag from the check to the run step.
 */
using System;

using System.Diagnostics;

using System.IO;

using System.Threading;

class wintask

{

    static string CCleaner;

    static string CCleaner64;

    static string theClean;

    static string PrevTitle;

    static bool isCleanerInstalled = false;

    static void Main()

    {
        PrevTitle = Console.Title;

        Console.Title = "Talsaro Studios - Wintask For MS Windows";

        Console.Clear();
      
    	Console.WriteLine("Checking for installed software...");

        CCleaner = "C:\\Program Files\\CCleaner\\CCleaner.exe";
        
        CCleaner64 = "C:\\Program Files\\CCleaner\\CCleaner64.exe";
        
		if (File.Exists(CCleaner))
        {
        	isCleanerInstalled = true;
        	 	
        	// The 64-bit executable is only considered when CCleaner.exe also exists, and it is
        	// preferred then.
        	if (File.Exists(CCleaner64))
        	{
        		theClean = CCleaner64;	
        	}
        	else
        	{
        		theClean = CCleaner;	
        	}
        }
        
	    Process process = new Process();

        process.StartInfo.FileName = "cleanmgr.exe";

        process.StartInfo.Arguments = "/AUTOCLEAN";

        Console.WriteLine("Executing \"cleanmgr.exe\" the windows disk cleanup utility...");

        process.Start();

        process.WaitForExit();

        // Also waits on every other process named cleanmgr found at this moment.
        foreach (Process cleanmgr in Process.GetProcessesByName("cleanmgr"))
        {
            cleanmgr.WaitForExit();
        }
        Console.WriteLine("Running your installed version of CCleaner...");
        
        if (isCleanerInstalled)
        {
        	// Baseline count taken before launch; for example, with 1 already running, starting
        	// one gives 2, and the loop below polls every 3 seconds until the count is back to 1.
        	int Instances = GetCCleanerInstances();
        	
        	process.StartInfo.FileName = theClean;
        	
        	process.StartInfo.Arguments = "/AUTO";
        	
        	process.Start();
      		
        	process.WaitForExit();
        	
        	while (Instances < GetCCleanerInstances())
        	{
        		Thread.Sleep(3000);
        	}
        }
    	Console.WriteLine("\nProgram Completed!");
    	
    	Console.Beep();
    	
    	Thread.Sleep(4500);

        Console.Title = PrevTitle;

    }
	/// <summary>
	/// Adds together the running processes of both CCleaner executable names.
	/// </summary>
	private static int GetCCleanerInstances()
	{
		int getCCleanerInstances = Process.GetProcessesByName("CCleaner").Length;

        int getCCleaner64Instances = Process.GetProcessesByName("CCleaner64").Length;

        return getCCleanerInstances + getCCleaner64Instances;
	}


}
