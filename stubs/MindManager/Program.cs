// Stand-in for MindManager: starts the host, connects the add-in and runs typed commands
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using WF = System.Windows.Forms;

namespace MindManager
{
	static class Program
	{
		// A command line given to the window thread
		class Job
		{
			public volatile bool Started;
			public readonly ManualResetEvent Released = new ManualResetEvent(false);
		}

		static volatile Job _current;

		static string Folder(string key, string fallback)
		{
			string folder = ConfigurationManager.AppSettings[key];
			folder = string.IsNullOrEmpty(folder) ? fallback : folder;
			Directory.CreateDirectory(folder);
			return folder;
		}

		[STAThread]
		static void Main()
		{
			WF.Application.SetUnhandledExceptionMode(WF.UnhandledExceptionMode.CatchException);
			WF.Application.ThreadException += (s, e) => Console.WriteLine("error: " + e.Exception.Message);
			Application application = new Application(Folder("SystemFolder", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System")));
			application.AllDocuments.Add(true);
			DatabaseLinker.Component addIn = new DatabaseLinker.Component();
			addIn.OnConnection(application);
			Host host = new Host(application);
			WF.Control ui = new WF.Control();
			ui.CreateControl();
			// The next line is read when the window thread is idle: after the command, or while it waits for a modal window
			WF.Application.Idle += (s, e) =>
			{
				Job job = _current;
				if (job != null && job.Started)
					job.Released.Set();
			};
			new Thread(() =>
			{
				while (true)
				{
					Console.Write("> ");
					Console.Out.Flush();
					string line = Console.ReadLine();
					if (line == null || line.Trim() == "quit")
						break;
					Job job = new Job();
					_current = job;
					ui.BeginInvoke(new Action(() =>
					{
						job.Started = true;
						Console.Write(host.Execute(line));
						Console.Out.Flush();
					}));
					job.Released.WaitOne();
				}
				ui.Invoke(new Action(addIn.OnDisconnection));
				// Ends even while modal windows are open
				Console.Out.Flush();
				Environment.Exit(0);
			}) { IsBackground = true }.Start();
			WF.Application.Run(new WF.ApplicationContext());
		}
	}
}
