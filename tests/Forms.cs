using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BassGuitarHero.Tests
{
	/// <summary>
	/// Reaches the forms' private members as their own handlers do, and answers the windows that
	/// the game opens while a test waits in a modal loop.
	/// </summary>
	internal static class Forms
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Field<T>(object form, string name) =>
			(T)form.GetType().GetField(name, Private).GetValue(form);

		public static object Call(object form, string name, params object[] args) =>
			form.GetType().GetMethod(name, Private).Invoke(form, args);

		public static void Click(object form, string handler) => Call(form, handler, form, EventArgs.Empty);

		/// <summary>
		/// On another thread, waits for an open form that matches, then runs answer on its own thread.
		/// </summary>
		public static void Answer(Func<Form, bool> match, Action<Form> answer)
		{
			var thread = new Thread(() =>
			{
				for (int i = 0; i < 500; i++)
				{
					Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
					if (form != null)
					{
						form.Invoke(new Action(() => answer(form)));
						return;
					}
					Thread.Sleep(20);
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}
	}
}
