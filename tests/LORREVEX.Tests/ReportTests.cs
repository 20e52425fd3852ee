/*
 * Drives the report view through its controls and through named values and events on the main
 * form, then reads the result back from the preview text or from the view's options.
 * ShowReportView starts the program, opens the view from the Windows menu and returns the single
 * ReportView docked in the main form. Preview flattens the preview so that table rows compare as
 * "cell|cell|cell". Options exposes CardParameter as ReportViewOptions, where loaded reports,
 * designer edits and the export name are expected to land. Each test ends with ForceClose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Options;
using LORREVEX.Options;
using Xunit;

namespace LORREVEX.Tests
{
	public class ReportTests
	{
		/// <summary>
		/// Prefix for names sent with SetValue, SetStream and SetEvent, so "Refresh" becomes
		/// "Report view 1.Refresh"; the menu item text has no trailing dot.
		/// </summary>
		private const string Card = "Report view 1.";

		/// <summary>
		/// Starts the program and shows its report view through the Windows menu.
		/// </summary>
		private static ReportView ShowReportView(out ZendaroMainForm mainForm, Action<ZendaroOptionsData> configure = null)
		{
			mainForm = Ui.StartProgram(configure);
			// First throws InvalidOperationException when no menu strip among the form's direct
			// controls has an item titled "Windows".
			ToolStripMenuItem windows = mainForm.Controls.OfType<MenuStrip>().SelectMany(m => m.Items.OfType<ToolStripMenuItem>()).First(i => i.Text == "Windows");
			windows.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Report view 1").PerformClick();
			// Single throws unless exactly one ReportView is docked.
			return mainForm.DockPanel.Contents.OfType<ReportView>().Single();
		}

		private static void Click(ReportView view, string button)
		{
			((Button)Ui.Find(view, button)).PerformClick();
		}

		/// <summary>
		/// The preview's lines, table cells joined by "|".
		/// </summary>
		private static string[] Preview(ReportView view)
		{
			// Takes the first child of previewControl and splits its text on '\n'. Dropping a
			// trailing '\r' makes CRLF and LF text give the same lines, and whitespace around each
			// '|' is collapsed, so "Temp  |  2 | 21.5" becomes "Temp|2|21.5".
			return Ui.Find(view, "previewControl").Controls[0].Text.Split('\n').Select(l => Regex.Replace(l.TrimEnd('\r'), @"\s*\|\s*", "|")).ToArray();
		}

		private static string TempFile(string name)
		{
			// The thirty-two hex digits of a new GUID in front of the name keep repeated or
			// parallel runs from sharing a file.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
		}

		private static ReportViewOptions Options(ReportView view)
		{
			return (ReportViewOptions)view.CardParameter;
		}

		[Fact]
		public void RefreshShowsTheProgramsUserDataAndTheCardsReportData()
		{
			Ui.Run(() =>
			{
				ReportView view = ShowReportView(out ZendaroMainForm mainForm);
				// Registered after the view is open and before the refresh, so the refresh itself
				// must pick it up.
				mainForm.RegisterUserData("Boards", new[] { "B-4711" });
				Click(view, "refreshButton");
				string[] preview = Preview(view);
				Assert.Contains("B-4711", preview);
				Assert.Contains(preview, l => l.StartsWith("User screen 1|Base|"));
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void LoadedReportAndTheDesignersEditAreKeptInTheOptions()
		{
			Ui.Run(() =>
			{
				ReportView view = ShowReportView(out ZendaroMainForm mainForm);
				string file = TempFile(".frx");
				File.WriteAllText(file, "Lot report");
				// The path goes to Ui.AnswerFileDialog before loadButton is clicked. The file's
				// text is then expected verbatim both in Options.Report and as the first preview
				// line.
				Ui.AnswerFileDialog(file);
				Click(view, "loadButton");
				Assert.Equal("Lot report", Options(view).Report);
				Assert.Equal("Lot report", Preview(view)[0]);

				Click(view, "designerButton");
				Form designer = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "Office2007DesignerForm");
				// The designer's only TextBox is edited and the form is closed without a refresh
				// click, so closing alone must store the text in the options and redraw the
				// preview.
				designer.Controls[0].Controls.OfType<TextBox>().Single().Text = "Edited report";
				designer.Close();
				Assert.Equal("Edited report", Options(view).Report);
				Assert.Equal("Edited report", Preview(view)[0]);
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void ExportWritesTheHtmlFileOfTheBoxAndAScriptAPdf()
		{
			Ui.Run(() =>
			{
				ReportView view = ShowReportView(out ZendaroMainForm mainForm);
				string html = TempFile(".html"), pdf = TempFile(".pdf");
				Ui.Find(view, "exportNameTextBox").Text = html;
				Assert.Equal(html, Options(view).Name);
				Click(view, "exportButton");
				Assert.Contains("<meta http-equiv=\"refresh\" content=\"10\">", File.ReadAllText(html));

				mainForm.RegisterUserData("Boards", new[] { "B-4711" });
				// The PDF is read right after SetValue, so writing it must finish inside that
				// call; "(B-4711)" is the user data as a PDF string literal.
				mainForm.SetValue(Card + "Export.PDF", pdf);
				string text = File.ReadAllText(pdf);
				Assert.StartsWith("%PDF-", text);
				Assert.Contains("(B-4711)", text);
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void ScriptValuesAndParametersShowAtTheNextRefreshUntilCleared()
		{
			Ui.Run(() =>
			{
				// The "[Lot]" placeholder in the preset report is expected to be replaced by the
				// Parameter.Lot value, giving "Lot L42".
				ReportView view = ShowReportView(out ZendaroMainForm mainForm, o => o.ReportViewOptions[0].Report = "Lot [Lot]");
				mainForm.SetValue(Card + "Value.Temp.2", "21.5");
				mainForm.SetValue(Card + "Parameter.Lot", "L42");
				// Each stream element shows as a row with its index: the element at index 1 of {
				// 1.5, 2.5 } appears as "Volt|1|2.5".
				mainForm.SetStream(Card + "Values.Volt", new[] { 1.5, 2.5 });
				mainForm.SetStream(Card + "Strings.Name", new[] { "x", "y" });
				mainForm.SetEvent(Card + "Refresh");
				string[] preview = Preview(view);
				Assert.Equal("Lot L42", preview[0]);
				Assert.Contains("Temp|2|21.5", preview);
				Assert.Contains("Volt|1|2.5", preview);
				Assert.Contains("Name|1|y", preview);

				mainForm.SetEvent(Card + "ClearUserData");
				mainForm.SetEvent(Card + "Refresh");
				// ClearUserData removes the script values, so the next refresh no longer lists the
				// Temp row.
				Assert.DoesNotContain("Temp|2|21.5", Preview(view));
				mainForm.ForceClose();
			});
		}
	}
}
