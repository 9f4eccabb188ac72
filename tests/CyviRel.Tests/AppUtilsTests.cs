using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyviRel.AppUtils;
using CyviRelAPI;
using Xunit;

namespace CyviRel.Tests
{
    /// <summary>The library's jobs and the rules they rest on.</summary>
    public class AppUtilsTests : VaultTest
    {
        private readonly CyviRelServerApplication _server = new CyviRelServerApplication();

        private static void FillProperties(string alias, string port = "2266") =>
            Answer<MFServerConnectionPropertiesDialog>(f =>
            {
                f.Controls["AliasBox"].Text = alias;
                f.Controls["PortBox"].Text = port;
                ((ComboBox)f.Controls["AuthCombo"]).SelectedIndex = (int)MFAuthType.MFAuthTypeSpecificCyviRelUser;
                Click(f, "OkButton");
            });

        private static void SelectServer(Form f, string alias) =>
            ((ListView)f.Controls["ServerList"]).Items.Cast<ListViewItem>().Single(i => i.Text == alias).Selected = true;

        private static void Login(string user, string password) =>
            Answer<MFLoginForm>(f =>
            {
                f.Controls.Find("UserBox", true)[0].Text = user;
                f.Controls.Find("PasswordBox", true)[0].Text = password;
                Click(f, "OkButton");
            });

        [Fact]
        public void ServerConnectionsAreAddedSavedAndChosen()
        {
            var manager = new MFServerConnectionManager(_server);
            Answer<MFServerConnectionsDialog>(f =>
            {
                FillProperties("Local");
                Click(f, "AddButton");
                SelectServer(f, "Local");
                Click(f, "OkButton");
            });
            MFServerConnectionProperties chosen = manager.ShowSelectConnectionDialog();
            Assert.Equal(("Local", "localhost", "2266"), (chosen.Alias, chosen.Host, chosen.Endpoint));
            Assert.Equal("Local", new MFServerConnectionManager(_server).Servers.Single().Alias);
        }

        [Fact]
        public void ServerConnectionsAreEditedAndRemoved()
        {
            var manager = new MFServerConnectionManager(_server);
            manager.Servers.Add(new MFServerConnectionProperties { Alias = "One" });
            manager.Servers.Add(new MFServerConnectionProperties { Alias = "Two" });
            Answer<MFServerConnectionsDialog>(f =>
            {
                SelectServer(f, "One");
                FillProperties("First");
                Click(f, "EditButton");
                SelectServer(f, "Two");
                Click(f, "RemoveButton");
                Click(f, "OkButton");
            });
            manager.ShowManageConnectionsDialog();
            Assert.Equal("First", new MFServerConnectionManager(_server).Servers.Single().Alias);

            AnswerMessage("OK");
            Assert.True(manager.PromptRemoveConnection(manager.Servers[0]));
            Assert.Empty(manager.Servers);
        }

        [Fact]
        public void TestConnectionSaysWhetherTheServerAnswered()
        {
            var messages = new List<string>();
            var properties = new MFServerConnectionProperties();
            Answer<MFServerConnectionPropertiesDialog>(f =>
            {
                AnswerMessage("OK", m =>
                {
                    messages.Add(m);
                    f.Controls["PortBox"].Text = "2267";
                    AnswerMessage("OK", m2 => { messages.Add(m2); Answer<MFServerConnectionPropertiesDialog>(d => Click(d, "CancelButton1")); });
                    Answer<MFServerConnectionPropertiesDialog>(d => Click(d, "TestButton"));
                });
                Click(f, "TestButton");
            });
            new MFServerConnectionManager(_server).PromptEditServerConnection(properties);
            Assert.Equal("The server answered.", messages[0]);
            Assert.StartsWith("The server did not answer", messages[1]);
            Assert.Equal("2266", properties.Endpoint);
        }

        [Fact]
        public void PromptConnectRetriesAfterAFailedLogon()
        {
            var properties = new MFServerConnectionProperties { Alias = "Local" };
            string failure = null;
            Answer<MFServerConnectionPropertiesDialog>(f => Click(f, "OkButton"));
            Answer<MFLoginForm>(f =>
            {
                AnswerMessage("OK", m => { failure = m; Login("alice", "secret"); });
                f.Controls.Find("UserBox", true)[0].Text = "alice";
                f.Controls.Find("PasswordBox", true)[0].Text = "wrong";
                Click(f, "OkButton");
            });
            Assert.True(_server.PromptConnect());
            Assert.Contains("The logon attempt failed", failure);
            Assert.True(_server.IsConnected());
        }

        [Fact]
        public void PromptConnectAnswersFalseOnCancel()
        {
            Answer<MFServerConnectionPropertiesDialog>(f => Click(f, "CancelButton1"));
            Assert.False(_server.PromptConnect(true));
            Answer<MFLoginForm>(f => Click(f, "CancelButton1"));
            Assert.False(_server.PromptConnect(new MFServerConnectionProperties()));
            Assert.False(_server.IsConnected());
        }

        [Fact]
        public void ConnectRemembersTheCredentialsItUsed()
        {
            var properties = new MFServerConnectionProperties();
            var credentials = new MFAuthCredentials { AuthType = MFAuthType.MFAuthTypeSpecificCyviRelUser, Username = "bob", Password = "bob" };
            Assert.Equal(MFServerConnection.MFServerConnectionAuthenticated, _server.ConnectAdministrative(properties, credentials));
            Assert.Same(credentials, properties.LastUsedCredentials);
            credentials.Password = "nope";
            Assert.Throws<System.Runtime.InteropServices.COMException>(() => _server.Connect(properties, credentials));
            // The logged-on Windows user needs no form at all.
            properties.LastUsedCredentials = new MFAuthCredentials { AuthType = MFAuthType.MFAuthTypeLoggedOnWindowsUser };
            Assert.True(_server.PromptConnect(properties));
        }

        [Fact]
        public void TheVaultPickerBindsTheChosenVault()
        {
            Answer<VaultSelectionDialog>(f =>
            {
                ((ListView)f.Controls["VaultList"]).Items[0].Selected = true;
                Click(f, "OkButton");
            });
            Assert.Equal("{11111111-2222-3333-4444-555555555555}", MFClientHelper.GetVault().GetGUID());
            Assert.Equal("Test Vault", MFClientHelper.GetVaultName("{11111111-2222-3333-4444-555555555555}"));
            Answer<VaultSelectionDialog>(f => f.Close());
            Assert.Null(MFClientHelper.GetVault());
        }

        [Fact]
        public void PropertiesPanelSummarisesTheObject()
        {
            var panel = new ScrollablePropertiesPanel { Width = 600, Height = 300, Vault = Vault, ObjectVersion = Vault.FindObject(103, 1) };
            PropertiesPanel inner = panel.Controls.OfType<PropertiesPanel>().Single();
            string Field(string name) => (string)typeof(PropertiesPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inner);
            Assert.Equal("Meeting    ID 1, version 1", Field("_info"));
            Assert.EndsWith(", alice", Field("_created"));
            Assert.EndsWith(", bob", Field("_modified"));
            var rows = ((IEnumerable<PropertyValueForDisplay>)typeof(PropertiesPanel).GetField("_values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inner)).Select(v => v.PropertyDefName);
            Assert.Equal(new[] { "Start date", "Start time", "End time", "Attendees", "Location" }, rows);
        }

        [Fact]
        public void FilterDialogEnablesTheFieldsOfCheckedConditions()
        {
            using (var dialog = new FilterDialog())
            {
                T Find<T>(string name) where T : Control => (T)dialog.Controls.Find(name, true)[0];
                Find<CheckBox>("ObjectIDCheckBox").Checked = true;
                Assert.True(Find<TextBox>("ObjectIDBox").Enabled);
                Assert.False(Find<ComboBox>("ObjectTypeCombo").Enabled);

                Find<CheckBox>("FileNameCheckBox").Checked = true;
                Find<CheckBox>("ContainsFilesCheckBox").Checked = true;
                Assert.False(Find<CheckBox>("FileNameCheckBox").Enabled);
                Find<ComboBox>("ContainsFilesCombo").Text = "Yes";
                Find<CheckBox>("ContainsFilesCheckBox").Checked = false;
                Find<CheckBox>("ContainsFilesCheckBox").Checked = true;
                Assert.True(Find<TextBox>("FileNameTextBox").Enabled);
                Find<NumericUpDown>("FileSizeMinBox").Value = 500;

                Answer<FilterDialog>(f => Click(f, "OkButton"));
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
        }

        [Fact]
        public void SearchHelpersFindObjects()
        {
            Assert.Equal("Design review", Vault.FindObject(103, 2).Title);
            Assert.Null(Vault.FindObject(103, 99));

            PropertyValue project = Vault.ObjectPropertyOperations.GetProperty(Vault.FindObject(102, 1).ObjVer, 1013);
            Assert.Equal("Website relaunch", ((ObjectVersion)Vault.SearchByLookupProperty(project)[1]).Title);

            var titles = new Func<SearchConditions, string[]>(s => Vault.Search(s).Cast<ObjectVersion>().Select(o => o.Title).OrderBy(t => t).ToArray());
            Assert.Equal(new[] { "Design review", "Review designs" }, titles(new SearchConditions().BetweenDates(1001, new DateTime(2026, 12, 9), new DateTime(2026, 12, 10))));
            Assert.Equal(new[] { "Trade fair", "Website relaunch" }, titles(new SearchConditions().DateRangeIntersects(1001, 1003, new DateTime(2026, 12, 9), new DateTime(2026, 12, 9))));
            Assert.Equal(new[] { "Review designs", "Trade fair", "Winter conference", "Write brief" }, titles(new SearchConditions().ObjectClassID(new[] { 2, 3 })));
            Assert.Equal(new[] { "Trade fair" }, titles(new SearchConditions().ObjectTypeID(103).NameOrTitle("trade fair")));
        }

        [Fact]
        public void LoginFormOffersTheAuthTypesAndEnablesOkWhenFilled()
        {
            var properties = new MFServerConnectionProperties { AuthType = MFAuthType.MFAuthTypeSpecificWindowsUser };
            var credentials = new MFAuthCredentials();
            using (var form = new MFLoginForm(properties, credentials))
            {
                T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];
                Assert.Equal(MFAuthType.MFAuthTypeSpecificWindowsUser, credentials.AuthType);
                Assert.Equal(1, Find<ComboBox>("AuthCombo").SelectedIndex);
                Find<TextBox>("UserBox").Text = "alice";
                Find<TextBox>("PasswordBox").Text = "secret";
                Assert.False(Find<Button>("OkButton").Enabled);
                Find<TextBox>("DomainBox").Text = "HOME";
                Assert.True(Find<Button>("OkButton").Enabled);
                Find<ComboBox>("AuthCombo").SelectedIndex = 2;
                Assert.False(Find<TextBox>("UserBox").Enabled);
                Find<TextBox>("UserBox").Text = "";
                Assert.True(Find<Button>("OkButton").Enabled);
            }
            using (new MFLoginForm(new MFServerConnectionProperties(), credentials = new MFAuthCredentials()))
                Assert.Equal(MFAuthType.MFAuthTypeSpecificCyviRelUser, credentials.AuthType);
        }

        [Fact]
        public void CredentialsNotifyOnceForABatch()
        {
            var credentials = new MFAuthCredentials();
            var changes = new List<string>();
            credentials.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            credentials.BeginInit();
            credentials.Username = "alice";
            credentials.Password = "secret";
            credentials.EndInit();
            credentials.Domain = "HOME";
            Assert.Equal(new[] { "All", "Domain" }, changes);
        }
    }
}
