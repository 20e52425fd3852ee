/*
 * Exercises the form designer through its own menus and child controls, reached by private field
 * name through Ui.Field, and the user screen it stores forms into. NewForm opens the designer from
 * the Windows menu and answers the title dialog. AddTool, Select and SetInGrid edit the designed
 * form, Edit clicks designer menu items, and Names and Xml read back state for the assertions.
 * Modal windows block, so each Answer or AnswerFileDialog is registered before the click that
 * opens the window. The last test drives a user screen by dotted names, as scripts and the remote
 * interface do.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Framework.Designer;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.ReportData;
using Xunit;

namespace LORREVEX.Tests
{
	/// <summary>
	/// The form designer as the Windows menu opens it on a user screen, and the user screen as
	/// scripts and the remote interface use it.
	/// </summary>
	public class DesignerTests
	{
		/// <summary>
		/// Answers the next modal window of that type with a click on the named button.
		/// </summary>
		private static void Answer(string formType, string button, Action<Form> fill = null)
		{
			// fill runs first so fields are set before the button closes the window; matching by
			// Name or Text lets message boxes be answered with Yes or No.
			Ui.Answer(formType, form =>
			{
				fill?.Invoke(form);
				form.Controls.OfType<Button>().First(b => b.Name == button || b.Text == button).PerformClick();
			});
		}

		/// <summary>
		/// Opens the designer from the Windows menu and makes a new form of that title in it.
		/// </summary>
		private static Designer NewForm(MainForm mainForm, string title)
		{
			Ui.MenuItem(mainForm, "Windows", "Design...").PerformClick();
			Designer designer = mainForm.OwnedForms.OfType<Designer>().Single();
			// Registered before new, which shows the title dialog modally.
			Answer("EnterDesignerFormName", "okButton", f => Ui.Field<TextBox>(f, "formTitleTextBox").Text = title);
			Edit(designer, "new");
			return designer;
		}

		private static IDesignerHost Host(Designer designer)
		{
			return Ui.Field<HostControl>(designer, "hostControl").DesignerHost;
		}

		private static Control Designed(Designer designer, string name)
		{
			// Components are keyed by their site name, e.g. Button1.
			return (Control)Host(designer).Container.Components[name];
		}

		private static void AddTool(Designer designer, string name)
		{
			TreeView tree = Ui.Field<Toolbox>(designer, "toolbox").Controls.OfType<TreeView>().First();
			// Tools are the second level of the tree, under category nodes; a double-click adds
			// the selected one to the form, named by type plus a number, e.g. Button1.
			tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == name);
			Ui.DoubleClick(tree);
		}

		private static void Select(Designer designer, string name)
		{
			((ISelectionService)Host(designer).GetService(typeof(ISelectionService))).SetSelectedComponents(new[] { Designed(designer, name) });
		}

		/// <summary>
		/// Sets a property of the selected control through its entry in the property grid.
		/// </summary>
		private static void SetInGrid(Designer designer, string label, object value)
		{
			GridItem item = Ui.Field<PropertyGrid>(designer, "propertyGrid").SelectedGridItem;
			// Climbing to the root lets the search cover every category, not only the selected
			// item's; labels sit one level below the categories.
			while (item.Parent != null)
				item = item.Parent;
			item = item.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == label);
			// The SetValue taking (object, ref string) is looked up on the item's runtime type, as
			// GridItem exposes no such method; the value may be text, e.g. 10, 20 for Location.
			item.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(item, new[] { value, null });
		}

		private static void Edit(Designer designer, string item, string suffix = "")
		{
			// Menu items are found by field name: Edit(d, "save", "1") clicks
			// saveToolStripMenuItem1.
			Ui.Field<ToolStripMenuItem>(designer, item + "ToolStripMenuItem" + suffix).PerformClick();
		}

		private static string Names(Designer designer)
		{
			// Names follow the order of the form's Controls collection, which the edits below
			// change.
			return string.Join(",", ((Form)Host(designer).RootComponent).Controls.Cast<Control>().Select(c => c.Site.Name));
		}

		/// <summary>
		/// The loader's XML of the form (by reflection: the tests do not reference System.Design).
		/// </summary>
		private static string Xml(Designer designer)
		{
			object surface = typeof(HostControl).GetProperty("HostSurface").GetValue(Ui.Field<HostControl>(designer, "hostControl"), null);
			object loader = surface.GetType().GetProperty("BasicDesignerLoader").GetValue(surface, null);
			return (string)loader.GetType().GetMethod("SaveToString").Invoke(loader, null);
		}

		[Fact]
		public void DesignerBuildsEditsExportsAndImportsAFormAndSaveAndExitStoresItInTheScreen()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				Designer designer = NewForm(mainForm, "Panel A");
				Assert.Equal("Panel A", ((Form)Host(designer).RootComponent).Text);
				Assert.Equal("", Names(designer));

				AddTool(designer, "Button");
				AddTool(designer, "CheckBox");
				Assert.Equal("Button1,CheckBox1", Names(designer));
				Select(designer, "Button1");
				SetInGrid(designer, "Text", "Go");
				// Location is given as text, so Top becomes 20.
				SetInGrid(designer, "Location", "10, 20");
				Assert.Equal("Go", Designed(designer, "Button1").Text);
				Assert.Equal(20, Designed(designer, "Button1").Top);

				Edit(designer, "delete");
				Assert.Equal("CheckBox1", Names(designer));
				// Undo brings Button1 back with its text Go but at the end of the controls, hence
				// CheckBox1,Button1.
				Edit(designer, "undo");
				Assert.Equal("CheckBox1,Button1", Names(designer));
				Assert.Equal("Go", Designed(designer, "Button1").Text);
				Select(designer, "CheckBox1");
				Edit(designer, "cut");
				Assert.Equal("Button1", Names(designer));
				Edit(designer, "paste");
				Assert.Equal("Button1,CheckBox1", Names(designer));
				Select(designer, "Button1");
				Edit(designer, "copy");
				// The pasted copy is named Button2 because Button1 is taken, and keeps the text
				// Go, checked later on the screen.
				Edit(designer, "paste");
				Assert.Equal("Button1,CheckBox1,Button2", Names(designer));
				Edit(designer, "tabOrder");
				Assert.Equal(0, Designed(designer, "CheckBox1").TabIndex);
				Assert.Equal(1, Designed(designer, "Button1").TabIndex);

				string file = Path.Combine(mainForm.Program.DataPath, "form.xml");
				string xml = Xml(designer);
				Ui.AnswerFileDialog(file);
				// save writes the loader's XML to the answered path; load then replaces the
				// HostControl with a new one holding the same XML.
				Edit(designer, "save");
				Assert.Equal(xml, File.ReadAllText(file));
				HostControl exported = Ui.Field<HostControl>(designer, "hostControl");
				Ui.AnswerFileDialog(file);
				Edit(designer, "load");
				Assert.NotSame(exported, Ui.Field<HostControl>(designer, "hostControl"));
				Assert.Equal(xml, Xml(designer));

				UserScreen screen = Ui.Field<UserScreen>(designer, "screen");
				// The suffixed save stores the XML in the screen and disposes the designer; the
				// screen takes the form title and gets its own Windows menu entry.
				Edit(designer, "save", "1");
				Assert.True(designer.IsDisposed);
				Assert.Equal(xml, screen.GetContent());
				Assert.Equal("Panel A", screen.Text);
				Assert.NotNull(Ui.MenuItem(mainForm, "Windows", "Panel A"));
				Assert.Equal("Go", Ui.Find(screen, "Button2").Text);

				Ui.MenuItem(mainForm, "Windows", "Design...").PerformClick();
				designer = mainForm.OwnedForms.OfType<Designer>().Single();
				// Set through TypeDescriptor so the designer counts it as an edit; exiting the
				// program then asks Save changes, and Yes stores Stop before the main form closes.
				TypeDescriptor.GetProperties(Designed(designer, "Button1"))["Text"].SetValue(Designed(designer, "Button1"), "Stop");
				bool asked = false;
				Answer("MessageBoxForm", "Yes", f => asked = f.Text == "Save changes");
				Ui.MenuItem(mainForm, "File", "Exit").PerformClick();
				Assert.True(asked);
				Assert.True(designer.IsDisposed);
				Assert.True(mainForm.IsClosed);
				Assert.Contains(">Stop<", screen.GetContent());
			});
		}

		[Fact]
		public void SelectedControlListsScriptSnippetsAndADoubleClickAddsTheMethodToTheScript()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				Designer designer = NewForm(mainForm, "Panel A");
				AddTool(designer, "Button");
				ListView list = Ui.TraceList(designer);
				Func<string, ListViewItem> line = text => list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == text);
				// The designer's trace list offers snippets for the new control, the method name
				// joining title and control with underscores: Panel A and Button1 give
				// Panel_A_Button1_Click.
				Assert.True(Ui.WaitFor(() => line("public void Panel_A_Button1_Click()") != null));
				Assert.NotNull(line("SetValue(\"Panel A.Button1.Text\", \"Button1\")"));

				line("public void Panel_A_Button1_Click()").Selected = true;
				Ui.DoubleClick(list);
				// A double-click on the method line adds it to the script text.
				Assert.Contains("public void Panel_A_Button1_Click()", mainForm.ScriptEngine.ScriptText);

				// The rename below brings up a message box, answered No; afterwards the name
				// Button1 is free for the next button.
				Answer("MessageBoxForm", "No");
				TypeDescriptor.GetProperties(Designed(designer, "Button1"))["Name"].SetValue(Designed(designer, "Button1"), "Start");
				AddTool(designer, "Button");
				Assert.Equal("Start,Button1", Names(designer));
				designer.Close();
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void DesignerWithoutAScreenMakesANewFormAndCloses()
		{
			Ui.Run(() =>
			{
				Designer designer = new Designer();
				designer.Show();
				Answer("EnterDesignerFormName", "okButton", f => Ui.Field<TextBox>(f, "formTitleTextBox").Text = "Loose");
				Edit(designer, "new");
				Assert.Equal("Loose", ((Form)Host(designer).RootComponent).Text);
				designer.Close();
				Assert.True(designer.IsDisposed);
			});
		}

		[Fact]
		public void UserScreenControlsAreReachedByNameAndRaiseRemoteEventsAndScriptMethods()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				Ui.MenuItem(mainForm, "Windows", "User screen 1").PerformClick();
				UserScreen screen = mainForm.DockPanel.Contents.OfType<UserScreen>().Single();
				// The content is the loader's XML; its Text, Panel B, becomes the screen title and
				// the first part of every name below.
				screen.SetContent(@"<Object type=""System.Windows.Forms.Form"" name=""Form1"">
<Property name=""Text"">Panel B</Property>
<Object type=""System.Windows.Forms.Button"" name=""Button1"" />
<Object type=""LORREVEX.Framework.Controls.LORREVEXCheckedListBox"" name=""CheckedListBox1"">
<Property name=""Items""><Item>a</Item><Item>b</Item></Property><Property name=""Location"">0, 40</Property></Object>
<Object type=""LORREVEX.Framework.Controls.LORREVEXDataGridView"" name=""DataGridView1""><Property name=""Location"">0, 140</Property></Object>
</Object>");
				Assert.NotNull(Ui.MenuItem(mainForm, "Windows", "Panel B"));

				// Names run title.control.property; GetValue returns numbers as double, and Base
				// addresses the screen itself.
				mainForm.SetValue("Panel B.Button1.Text", "Go");
				Assert.Equal("Go", mainForm.GetString("Panel B.Button1.Text"));
				Assert.Equal((double)Ui.Find(screen, "Button1").Width, mainForm.GetValue("Panel B.Button1.Width"));
				mainForm.SetValue("Panel B.Base.BackColor", "Red");
				Assert.Equal("Red", screen.BackColor.Name);

				CheckedListBox checkedList = (CheckedListBox)Ui.Find(screen, "CheckedListBox1");
				// ItemChecked.1 addresses item 1; the value 1 checks it, and it reads back as 1.0.
				mainForm.SetValue("Panel B.CheckedListBox1.ItemChecked.1", "1");
				Assert.Equal(new[] { 1 }, checkedList.CheckedIndices.Cast<int>().ToArray());
				Assert.Equal(1.0, mainForm.GetValue("Panel B.CheckedListBox1.ItemChecked.1"));
				mainForm.SetValue("Panel B.CheckedListBox1.AddItem", "c");
				Assert.Equal(new object[] { "a", "b", "c" }, checkedList.Items.Cast<object>().ToArray());
				mainForm.SetEvent("Panel B.CheckedListBox1.ClearItems");
				Assert.Empty(checkedList.Items);
				// SetCell takes row then column: SetCell.1.2 writes row 1, column 2, which the
				// grid indexer reads as [2, 1] because it takes the column first.
				mainForm.SetValue("Panel B.DataGridView1.SetCell.1.2", "xyz");
				Assert.Equal("xyz", ((DataGridView)Ui.Find(screen, "DataGridView1"))[2, 1].Value);

				mainForm.ScriptEngine.ScriptText = "public void Panel_B_Button1_Click()\n{\n  SetValue(\"Panel B.Button1.Text\", \"Clicked\");\n}";
				Assert.True(mainForm.ScriptEngine.CreateScript(false, true));
				// Earlier events are cleared so that the click is the next one queued.
				mainForm.ClearEvents();
				((Button)Ui.Find(screen, "Button1")).PerformClick();
				Assert.Equal("Panel B.Button1.Click", mainForm.GetNextEvent());
				// The click both queues Panel B.Button1.Click and runs the script method of the
				// matching name, which sets the text.
				Assert.True(Ui.WaitFor(() => Ui.Find(screen, "Button1").Text == "Clicked"));

				DataRow[] rows = ((UserScreenReportData)screen.GetReportData()).Properties.Select("Control = 'Button1' AND Property = 'Text'");
				// Each property row holds screen title, control, property, value and type name.
				Assert.Equal("Panel B;Button1;Text;Clicked;System.String", string.Join(";", rows.Single().ItemArray));
				mainForm.ForceClose();
			});
		}
	}
}
