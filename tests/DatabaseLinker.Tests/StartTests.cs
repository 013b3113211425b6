/*
 * Tests start-up in two ways. In-process, a reconnect reloads the connections, schema types and
 * settings, and reopening a saved map gives its record topics their business type again. As a
 * separate process, the host stub runs under mono with a script on standard input, and the test
 * checks its printed map, its ribbon and the Settings.xml that quit writes.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Elnerex;
using Xunit;

namespace DatabaseLinker.Tests
{
	public class StartTests
	{
		[Fact]
		public void ConnectingLoadsTheUserDataAndGivesAnOpenedMapsRecordTopicsTheirBusinessType()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					Assert.Equal("Shop", Component.connections.Single().name);
					Assert.Equal("MySQL", Component.schemaTypes.Single().name);

					string uri = linker.AddRecords("employee", 0)[0].BusinessTypeUri;
					string map = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
					linker.Do("save " + map, "close");
					linker.Disconnect();
					Assert.True(File.Exists(Utility.UserDir + "Settings.xml"));
					// Disconnecting saves Settings.xml and unregisters the record's business type.
					Assert.Null(linker.App.Types.Find(uri));

					linker.Connect();
					linker.Do("open " + map);
					Assert.NotNull(linker.App.Types.Find(uri));
					Assert.Equal(uri, linker.Topic(2).BusinessTypeUri);
				}
			});
		}

		[Fact]
		public void TheHostStartsTheAddInAndQuitWritesTheSettings()
		{
			string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// The parent folder of the test output is taken as the build configuration, so the
			// stub is started from the matching configuration folder.
			string configuration = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Linker.Root, "stubs", "MindManager", "bin", configuration, "net48", "MindManager.exe") + "\"")
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			};
			// A fresh XDG_CONFIG_HOME gives the host an empty user data folder, which Mono uses
			// for application data. MONO_IOMAP lets Mono resolve paths that use backslashes.
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = data;
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process host = Process.Start(start))
			{
				host.StandardInput.Write("print\nribbon\nquit\n");
				// Closing input ends the script. Reading all output before WaitForExit keeps a
				// full output pipe from stalling the host.
				host.StandardInput.Close();
				string output = host.StandardOutput.ReadToEnd();
				host.WaitForExit();

				Assert.Contains("1 Central Topic", output);
				Assert.Contains("Browse Databases (" + DatabaseLinker.UriCommandBrowseDatabases + ")", output);
				Assert.Contains("Manage Connections", output);
				Assert.True(File.Exists(Path.Combine(data, "Elnerex", "Database Linker", "Settings.xml")));
			}
		}
	}
}
