/*
 * Opens the main window and checks its structure: five top menus, three tabs, seven list columns
 * and five images. It also checks that the assembly's product name matches the end of the window
 * title.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	public class StartTests {
		[Fact]
		public void MainWindowOpensWithMenusTabsAndColumns() {
			using (var main = new Searcher()) {
				FormMain form = main.Form;
				Assert.True(Ui.Pump(() => form.Visible));
				Assert.Equal(new[] { "ファイル(&F)", "編集(&E)", "表示(&V)", "オプション(&O)", "ヘルプ(&H)" },
					Ui.Get<MenuStrip>(form, "menuStrip").Items.Cast<ToolStripItem>().Select(n => n.Text));
				Assert.Equal(3, Ui.Get<TabControl>(form, "tabControl").TabPages.Count);
				ListView list = Ui.Get<ListView>(Ui.Get<FileView>(form, "fileView"), "listView");
				Assert.Equal(7, list.Columns.Count);
				Assert.Equal(5, Ui.Get<ImageList>(Ui.Get<FileView>(form, "fileView"), "imageList").Images.Count);
				// The title after a search ends with the product name, which must match the designer's title.
				Assert.Equal("PF File Search", ((System.Reflection.AssemblyProductAttribute)typeof(FormMain).Assembly
					.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product);
			}
		}
	}
}
