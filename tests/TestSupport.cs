using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MiriRel;
using StandIn;
using Xunit;

// The machine, its settings and the registry are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tophat.Tests
{
	/// <summary>
	/// Puts the sample machine back as it ships, with no saved settings, and reaches into the
	/// windows the way a user's clicks would.
	/// </summary>
	public static class Sample
	{
		public const uint EcamBase = 0xE0000000;

		public static void Reset(bool enhanced)
		{
			// Windows left open by a test would go on reading registers on their timers.
			foreach (Form form in new ArrayList(Application.OpenForms))
			{
				form.Dispose();
			}
			Machine.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "machine.txt"));
			HardwareAccess.ForceLegacyPciAccess = false;
			HardwareAccess.EnhancedConfigBaseAddress = enhanced ? EcamBase : 0;
			try
			{
				AppRegistry.RemoveAllEntries();
			}
			catch (ArgumentException)
			{
			}
		}

		/// <summary>
		/// Starts the main window as the program does, on the sample machine; with enhanced, the
		/// sample's enhanced base address is a saved option.
		/// </summary>
		public static DeviceNavigationWindow Navigation(bool enhanced)
		{
			Reset(false);
			if (enhanced)
			{
				AppRegistry.SetRegistryKeyValue(AppRegistry.TophatRegistryKey.EnhancedConfigBaseAddress, unchecked((int)EcamBase));
			}
			DeviceNavigationWindow navigation = new DeviceNavigationWindow();
			navigation.Show();
			return navigation;
		}

		public static PciFunction Function(byte bus, byte device, byte function)
		{
			return new PciFunction(bus, device, function);
		}

		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			try
			{
				return info.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>
		/// Runs a click handler that takes (sender, EventArgs).
		/// </summary>
		public static void Click(object target, string handler)
		{
			Call(target, handler, null, EventArgs.Empty);
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		/// <summary>
		/// Runs action, and answers each modal window it opens with the next of answers, as a
		/// user would. Returns each such window's title and message.
		/// </summary>
		public static string[] WithModal(Action action, params Action<Form>[] answers)
		{
			ArrayList seen = new ArrayList();
			ArrayList handled = new ArrayList();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && form.Visible && !handled.Contains(form) && handled.Count < answers.Length)
					{
						handled.Add(form);
						seen.Add(form.Text + "|" + Message(form));
						answers[handled.Count - 1](form);
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
			}
			return (string[])seen.ToArray(typeof(string));
		}

		/// <summary>
		/// The text a message box shows.
		/// </summary>
		private static string Message(Form form)
		{
			foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				if (field.FieldType == typeof(string))
				{
					string text = (string)field.GetValue(form);
					if (!String.IsNullOrEmpty(text) && text != form.Text)
					{
						return text;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Types a path into an open or save file dialog and presses its Open or Save button.
		/// </summary>
		public static void ChooseFile(Form dialog, string path)
		{
			int nameTop = 0;
			foreach (Control control in dialog.Controls)
			{
				if (control is Label && control.Text == "File name:")
				{
					nameTop = control.Top;
				}
			}
			foreach (Control control in dialog.Controls)
			{
				if (control.GetType() == typeof(ComboBox) && Math.Abs(control.Top - nameTop) < 10)
				{
					control.Text = path;
				}
			}
			foreach (Control control in dialog.Controls)
			{
				if (control is Button && (control.Text == "Save" || control.Text == "Open"))
				{
					((Button)control).PerformClick();
				}
			}
		}

		public static string TempFile(string name)
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
			return path;
		}

		public static void Close(Form form)
		{
			form.DialogResult = DialogResult.OK;
		}
	}
}
