/*
 * Starts the main window only if a named system mutex can be acquired within two seconds, and
 * otherwise shows a warning message box. The mutex is opened to every user, the process runs at
 * high priority while the form is shown, and the mutex is released if held and then disposed on
 * exit.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

internal static class SingleInstanceLauncher
{
	[STAThread]
	internal static void RunSingleInstance()
	{
		string mutexName = string.Format(ResourceStrings.GetString(-2118694262), ResourceStrings.GetString(-2118691799));
		Mutex mutex = new Mutex(false, mutexName);
		try
		{
			// Granting the world SID full control lets processes under other accounts open and
			// wait on the same mutex.
			var sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
			var rule = new MutexAccessRule(sid, MutexRights.FullControl, AccessControlType.Allow);
			MutexSecurity authOptions = new MutexSecurity();
			authOptions.AddAccessRule(rule);
			try { mutex.SetAccessControl(authOptions); } catch (PlatformNotSupportedException) { } // Mono keeps no access rules on mutexes
			bool hasHandle = false;
			try
			{
				try
				{
					try
					{
						hasHandle = mutex.WaitOne(2000, false);
						if (!hasHandle)
						{
							throw new TimeoutException(string.Empty);
						}
					}
					catch (AbandonedMutexException)
					{
						// An abandoned mutex is still acquired by this thread, so it counts as
						// owned and must be released.
						hasHandle = true;
					}
					Thread.CurrentThread.Name = ResourceStrings.GetString(-2118694537);
					var currentProcess = Process.GetCurrentProcess();
					currentProcess.PriorityBoostEnabled = true;
					currentProcess.PriorityClass = ProcessPriorityClass.High;
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					Application.Run(new MainForm());
					currentProcess.PriorityClass = ProcessPriorityClass.Normal;
				}
				catch (TimeoutException)
				{
					MessageBox.Show(ResourceStrings.GetString(-2118694550), ResourceStrings.GetString(-2118662622), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			finally
			{
				if (hasHandle)
				{
					mutex.ReleaseMutex();
				}
			}
		}
		finally
		{
			mutex.Dispose();
		}
	}
}
