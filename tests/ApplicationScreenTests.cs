using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PBS_ApplicationIF;
using TorreVan;
using Xunit;

namespace PBS.Tests
{
    /// <summary>
    /// What the tests of the menu's applications share: an application is started as the menu
    /// starts it, and its screens are driven as a user drives them (toolbar buttons clicked, grids
    /// and boxes filled) from the screens' own message loops.
    /// </summary>
    public abstract class ApplicationScreenTests
    {
        /// <summary>Failures inside the screens' scripts (they run in the screens' message loops).</summary>
        protected readonly List<Exception> failures = new List<Exception>();

        /// <summary>Starts the application with a menu form as its owner; returns when its first screen is closed.</summary>
        protected void Start(IPBSApplication application)
        {
            using (Form menu = new Form())
            {
                menu.CreateControl();
                // A screen nobody answers would hold the test: after a minute every screen is closed.
                using (new System.Threading.Timer(state => menu.BeginInvoke(new MethodInvoker(() =>
                {
                    failures.Add(new TimeoutException("screens left open: " + string.Join(" / ", Application.OpenForms.Cast<Form>().Select(f =>
                        f.GetType().Name + ": " + string.Join("|", DialogDriver.AllControls(f).Where(c => c.Visible && c.Text != "").Select(c => c.Text))))));
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != menu).Reverse().ToList())
                    {
                        form.Close();
                    }
                })), null, 60000, System.Threading.Timeout.Infinite))
                {
                    application.Start(menu);
                }
            }
        }

        /// <summary>
        /// A screen's steps, run from the screen's own message loop (so the dialogs they open are
        /// answered meanwhile); a failure is kept for the test and closes the screen, so the test goes on.
        /// </summary>
        protected Action<Form> Script(Action<Form> steps)
        {
            return form =>
            {
                // A timer of its own, not the driver's tick (Mono does not tick a timer again while its tick runs).
                Timer start = new Timer();
                start.Interval = 10;
                start.Tick += delegate
                {
                    start.Dispose();
                    try
                    {
                        steps(form);
                    }
                    catch (Exception e)
                    {
                        failures.Add(e);
                        form.Close();
                    }
                };
                start.Start();
            };
        }

        /// <summary>The answers every test needs: the account pair picker (that pair), the rights-holder password (a wrong one first), the line and the message boxes.</summary>
        private protected DialogDriver Driver(string outKey, string inKey)
        {
            return new DialogDriver()
                .On("PBSAccountPairSelectForm", Script(f =>
                {
                    Pick(DialogDriver.Find<DataGridView>(f, "outDataGridView"), outKey);
                    Pick(DialogDriver.Find<DataGridView>(f, "inDataGridView"), inKey);
                    DialogDriver.Press(f, "追加");
                    DialogDriver.Press(f, "閉じる");
                }))
                .On("PBSRightsHolderPasswordForm", Script(f =>
                {
                    Type(f, "passwordTextBox", "kenri99");
                    DialogDriver.Press(f, "ＯＫ");
                    Type(f, "passwordTextBox", "kenri01");
                    DialogDriver.Press(f, "ＯＫ");
                }))
                .Watch("COMInterfaceForm", f =>
                {
                    DialogDriver.PressWhenReady(f, "confirmButton");
                    DialogDriver.PressWhenReady(f, "ResultConfirmOKButton");
                })
                .On("MessageBoxForm", Script(box => DialogDriver.Press(box, DialogDriver.AllControls(box).Any(c => c.Text == "Yes") ? "Yes" : "OK")));
        }

        /// <summary>
        /// The group screen of <paramref name="groupForm"/>: a group is created, given an account pair
        /// (tables T_Group_Manage_ and T_Group_Detail_ + <paramref name="table"/>), renamed and copied,
        /// then both groups are selected and deleted; checks the buttons, the list, the tables and the log.
        /// </summary>
        private protected void GroupsAreCreatedRenamedCopiedAndDeleted(DialogDriver answers, IPBSApplication application, string groupForm, string table,
            int outAccount, int inAccount, string name, string renamed, string copied)
        {
            string withoutGroups = null, withTwoSelected = null;
            List<string> listed = null;
            int left = -1;
            using (DialogDriver driver = answers
                .On("PBSGroupControlRegistForm", Script(f => Name(f, name)))
                .On("PBSGroupControlModifyForm", Script(f => Name(f, renamed)))
                .On("PBSGroupControlCopyForm", Script(f => Name(f, copied)))
                .On(groupForm, Script(f =>
                {
                    withoutGroups = EnabledButtons(f);
                    Click(f, "BUTTON_NAME_NEW");
                    // The group's account pair (adding pairs is the settings screen's job).
                    TestEnvironment.Scalar("INSERT INTO T_Group_Detail_" + table + " (Group_NO, Out_Account_ID, In_Account_ID) VALUES ('1', ?, ?)", outAccount, inAccount);
                    Click(f, "BUTTON_NAME_EDIT");
                    Click(f, "BUTTON_NAME_COPY");
                    DataGridView grid = DialogDriver.Find<DataGridView>(f, "groupDataGridView");
                    listed = Rows(grid, "Group_NO", "Group_Name", "Account_Count");
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        row.Selected = true;
                    }
                    withTwoSelected = EnabledButtons(f);
                    Click(f, "BUTTON_NAME_DELETE");
                    left = grid.Rows.Count;
                    Click(f, "BUTTON_NAME_MENU");
                })))
            {
                Start(application);
                Assert.Empty(failures);
                Assert.Contains(driver.Seen, text => text.Contains("Q0005:\nこれら2個のグループを削除してよろしいですか？"));
            }

            Assert.Equal("NEW,MENU", withoutGroups);
            Assert.Equal(new[] { "1|" + renamed + "|1", "2|" + copied + "|1" }, listed);
            // Several groups selected: no new group and no copy, which read one group.
            Assert.Equal("EDIT,DELETE,COM_SETTING,MENU", withTwoSelected);
            Assert.Equal(0, left);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_Manage_" + table));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM T_Group_Detail_" + table));
            List<string> log = OperateLog();
            Assert.Equal(new[] { "グループ新規(1:" + name + ")", "グループ変更(1:" + renamed + ")", "グループ複写(1→2:" + copied + ")" }, log.Take(3));
            Assert.Equal(new[] { "グループ削除(1:" + renamed + ")", "グループ削除(2:" + copied + ")" }, log.Skip(3).OrderBy(x => x));
        }

        /// <summary>Clicks the toolbar button of that name, which must be enabled.</summary>
        protected static void Click(Form form, string buttonName)
        {
            ToolBar bar = DialogDriver.AllControls(form).OfType<ToolBar>().First();
            ToolBarButton button = bar.Buttons.Cast<ToolBarButton>().First(b => b.Name == buttonName);
            if (!button.Enabled)
            {
                throw new InvalidOperationException(buttonName + " is disabled");
            }
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(button) });
        }

        /// <summary>The enabled toolbar buttons, without the BUTTON_NAME_ prefix.</summary>
        protected static string EnabledButtons(Form form)
        {
            ToolBar bar = DialogDriver.AllControls(form).OfType<ToolBar>().First();
            return string.Join(",", bar.Buttons.Cast<ToolBarButton>().Where(b => b.Style != ToolBarButtonStyle.Separator && b.Enabled).Select(b => b.Name.Replace("BUTTON_NAME_", "")));
        }

        protected static void Type(Form form, string textBoxName, string text)
        {
            DialogDriver.Find<TextBox>(form, textBoxName).Text = text;
        }

        /// <summary>Names the group in the group dialog and saves it.</summary>
        protected static void Name(Form form, string groupName)
        {
            Type(form, "groupNameTextBox", groupName);
            DialogDriver.Press(form, "登録");
        }

        /// <summary>Makes the row with that account code the current (selected) row.</summary>
        protected static void Pick(DataGridView grid, string accountCD)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Account_CD"].Value) == accountCD);
            grid.CurrentCell = row.Cells["Account_CD"];
        }

        /// <summary>Types a value into a grid cell as the user does: the cell is made current, edited, and the edit ends.</summary>
        protected static void Edit(DataGridView grid, int row, string column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>The index of the grid row of that detail branch number.</summary>
        protected static int Branch(DataGridView grid, int detailBranchNO)
        {
            return grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["Detail_Branch_NO"].Value) == detailBranchNO).Index;
        }

        /// <summary>Filters the result grid through the search dialog (a null column clears the filter).</summary>
        protected void Filter(Form form, string column, string text)
        {
            using (DialogDriver driver = new DialogDriver().On("PBSSearchRadioButtonForm", Script(f =>
            {
                if (column == null)
                {
                    DialogDriver.Press(f, "解除");
                    return;
                }
                DialogDriver.Find<RadioButton>(f, column).Checked = true;
                Type(f, "searchTextBox", text);
                DialogDriver.Press(f, "絞込");
                if (f.Visible)
                {
                    DialogDriver.Press(f, "閉じる");
                }
            })))
            {
                Click(form, "BUTTON_NAME_SEARCH");
            }
        }

        /// <summary>What the grid shows, row by row: the formatted values of the columns joined by '|'.</summary>
        protected static List<string> Rows(DataGridView grid, params string[] columns)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", columns.Select(c => Convert.ToString(r.Cells[c].FormattedValue)))).ToList();
        }

        protected static int Count(string sql)
        {
            return Convert.ToInt32(TestEnvironment.Scalar(sql));
        }

        protected static string Row(string sql)
        {
            return Convert.ToString(TestEnvironment.Scalar(sql));
        }

        /// <summary>The operation log's entries in order.</summary>
        protected static List<string> OperateLog()
        {
            List<string> entries = new List<string>();
            using (PBSDatabase database = new PBSDatabase())
            {
                database.DBOpen(PBSBusiness.GetConnectionString());
                PBSSQLStatement statement = new PBSSQLStatement();
                statement.Sql = "SELECT Operate_Name FROM T_Operate_Log ORDER BY REC_NO";
                System.Data.DataTable table = new System.Data.DataTable();
                database.FillDataTable(table, statement);
                foreach (System.Data.DataRow row in table.Rows)
                {
                    entries.Add(Convert.ToString(row[0]));
                }
            }
            return entries;
        }
    }
}
