using System;
using System.Reflection;
using System.Windows.Forms;

/// <summary>Test helpers: private fields of a form, and message boxes answered so a run never waits.</summary>
static class Ui
{
	public static T Field<T>(object owner, string name) =>
		(T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);

	/// <summary>Runs action on this thread while a timer closes every message box it opens; returns how many it closed.</summary>
	public static int ClosingMessageBoxes(Action action)
	{
		int closed = 0;
		using (var timer = new Timer { Interval = 50 })
		{
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
					if (form.GetType().Name.Contains("MessageBox")) { form.Close(); closed++; break; }
			};
			timer.Start();
			action();
		}
		return closed;
	}
}
