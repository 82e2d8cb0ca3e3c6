namespace Lanlavik.Configuration.Welcome
{
	using System.Windows.Forms;
	using Lanlavik.Windows;
	using DialogResult = System.Windows.Forms.DialogResult;

	/// <summary>
	/// Welcome dialog shown at the first launch after an installation; Cancel stops the application.
	/// </summary>
	public static class Welcome
	{
		public static DialogResult ShowDialog()
		{
			string title = ApplicationBase.Current != null ? ApplicationBase.Current.ApplicationProductName : string.Empty;
			using (Form form = new Form())
			{
				form.Text = title;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.Width = 360;
				form.Height = 160;
				Label label = new Label { Text = title, Dock = DockStyle.Top, Height = 60, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 90, Top = 70 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 180, Top = 70 };
				form.Controls.Add(label);
				form.Controls.Add(ok);
				form.Controls.Add(cancel);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return form.ShowDialog();
			}
		}
	}
}
