using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

/// <summary>Test helpers: private fields of a form, and message boxes answered so a run never waits.</summary>
static class Ui
{
	public static T Field<T>(object owner, string name) =>
		(T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);

	/// <summary>Runs action while every message box it opens is read and closed; returns their texts.</summary>
	public static List<string> Messages(Action action)
	{
		var texts = new List<string>();
		using (var timer = new Timer { Interval = 50 })
		{
			timer.Tick += (s, e) =>
			{
				foreach (Form box in Application.OpenForms)
					if (box.GetType().Name.Contains("MessageBox"))
					{
						texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
						box.Close();
						break;
					}
			};
			timer.Start();
			action();
		}
		return texts;
	}
}
