using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Oaip;
using Oaip.Config;
using Oaip.Control.Functions;
using Oaip.Control.Functions.Keyboard;
using Tao.FreeGlut;
using Xunit;

namespace Oaip.Tests
{
	public class ConfigTests
	{
		public ConfigTests()
		{
			Assert.NotNull(Viewer.Cache);
		}

		private static string ConfigFile(string name)
		{
			return Path.Combine(OAIP.AssemblyPath, "config_" + name + ".xml");
		}

		/// <summary> Writes a value into the file as a user would and loads it as the next start does. </summary>
		private static void Edit(string name, string xpath, string value)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(ConfigFile(name));
			doc.SelectSingleNode(xpath).InnerText = value;
			doc.Save(ConfigFile(name));
			Config.Config.GetInstance(name).Load();
		}

		[Fact]
		public void Start_writes_both_files_beside_the_executable_with_every_default()
		{
			Assert.True(File.Exists(Path.Combine(OAIP.AssemblyPath, "OAIP.exe")));
			XmlDocument oaip = new XmlDocument();
			oaip.Load(ConfigFile("oaip"));
			foreach (FieldInfo field in typeof(Configuration).GetFields())
			{
				string[] parts = field.Name.Split('_');
				XmlNode node = oaip.SelectSingleNode("/config/" + parts[0] + "/" + parts[1]);
				Assert.NotNull(node);
				Assert.Equal(field.GetValue(null).ToString(), node.InnerText);
			}
			XmlDocument language = new XmlDocument();
			language.Load(ConfigFile("language_en"));
			Assert.Equal(23, language.SelectNodes("/config/menu/*").Count);
			Assert.Equal("Next Picture", language.SelectSingleNode("/config/menu/NextPicture").InnerText);
		}

		[Fact]
		public void Values_edited_in_the_files_are_used_at_the_next_start()
		{
			try
			{
				Edit("oaip", "/config/Screen/DefaultWidth", "800");
				Edit("oaip", "/config/Bindings/NextPicture", "k");
				Edit("oaip", "/config/Bindings/PreviousPicture", "PAGE_DOWN");
				Edit("language_en", "/config/menu/NextPicture", "Weiter");
				Assert.Equal(800, XMLFile.Configuration.Int("Screen", "DefaultWidth"));
				Assert.Equal((int) 'k', new NextPicture().GetKeyboardMapping()[0]);
				Assert.Equal(256 + Glut.GLUT_KEY_PAGE_DOWN, new PreviousPicture().GetKeyboardMapping()[0]);
				Assert.Equal("Weiter", new NextPicture().MenuName());
			}
			finally
			{
				Edit("oaip", "/config/Screen/DefaultWidth", "640");
				Edit("oaip", "/config/Bindings/NextPicture", "n");
				Edit("oaip", "/config/Bindings/PreviousPicture", "p");
				Edit("language_en", "/config/menu/NextPicture", "Next Picture");
			}
		}

		[Fact]
		public void Key_names_map_to_the_codes_the_callbacks_deliver()
		{
			IKeyboardFunction function = new MoveLeft();
			function.AddMapping(13);
			Assert.Equal(new object[] { 256 + Glut.GLUT_KEY_LEFT, 13 }, function.GetKeyboardMapping().Cast<object>());
			Assert.Equal(27, UserControl.BindingToInt("Quit"));
			Assert.Equal((int) '+', UserControl.BindingToInt("ZoomInPicture"));
			Assert.Equal("MoveLeft", function.GetMappingName());
			Assert.Equal("Move Left", function.MenuName());
		}

		[Fact]
		public void A_key_bound_to_nothing_is_logged_on_the_console()
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				UserControl.EvaluateKey('#');
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("No key binding found!", output.ToString());
		}

		/// <summary> Its message can't be read, so it is the one error that leaves the main loop's catch. </summary>
		private class EndOfLoop : Exception
		{
			public override string Message
			{
				get { throw new OperationCanceledException(); }
			}
		}

		[Fact]
		public void An_error_escaping_the_main_loop_is_logged_with_its_braces_and_the_loop_runs_on()
		{
			Action run = (Action) Delegate.CreateDelegate(typeof(Action),
				typeof(OAIP).GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static));
			Glut.TimerCallback fail = value => { throw new InvalidOperationException("no picture {x}"); };
			Glut.TimerCallback end = value => { throw new EndOfLoop(); };
			Glut.glutTimerFunc(10, fail, 0);
			Glut.glutTimerFunc(100, end, 0);
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				Assert.Throws<OperationCanceledException>(run);
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("no picture {x}", output.ToString());
		}

		[Fact]
		public void A_value_can_be_set_for_a_setting_missing_from_the_file()
		{
			Config.Config.GetInstance("oaip").sections["Screen"].Settings.Remove("DefaultHeight");
			XMLFile.Configuration.SetValue("Screen", "DefaultHeight", 600);
			Assert.Equal(600, XMLFile.Configuration.Int("Screen", "DefaultHeight"));
			XMLFile.Configuration.SetValue("Screen", "DefaultHeight", 480);
		}
	}
}
