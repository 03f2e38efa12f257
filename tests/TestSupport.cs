using System;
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
		/// Runs action, and answers the first modal window it opens with answer, as a user would.
		/// Returns that window's text and message.
		/// </summary>
		public static string WithModal(Action action, Action<Form> answer)
		{
			string seen = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && form.Visible)
					{
						timer.Stop();
						seen = form.Text + "|" + Message(form);
						answer(form);
						return;
					}
				}
			};
			timer.Start();
			action();
			timer.Stop();
			return seen;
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

		public static void Close(Form form)
		{
			form.DialogResult = DialogResult.OK;
		}
	}
}
