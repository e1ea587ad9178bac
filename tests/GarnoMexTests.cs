/*
 * Drives the GarnoMex forms under xUnit, either by running Main through reflection or by showing
 * frmSelCfg modelessly, and checks what reaches CfgGarnoMex and the Config.xml beside the
 * executable. A modal dialog blocks the click that opens it, so each helper built on Next is
 * queued before that click, and its WinForms timer then acts from inside the dialog's loop. The
 * tests share that file: several save Sample over it, and one overwrites and deletes it.
 */
namespace GarnoMex.Tests
{
    using Kcms.Models;
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class GarnoMexTests
    {
        /// <summary>
        /// The tests hold, rewrite and delete this file to steer what Open reads.
        /// </summary>
        static string ConfigPath => Path.Combine(Application.StartupPath, "Config.xml");

        /// <summary>
        /// Two entries per list, with source index 1 and connection index 0 selected, so an
        /// unchanged selection points at S2 and C1.
        /// </summary>
        static CfgGarnoMex Sample()
        {
            CfgGarnoMex cfg = new CfgGarnoMex();
            cfg.Sources.Add(new CfgSource { Alias = "S1" });
            cfg.Sources.Add(new CfgSource { Alias = "S2", Source = @"\\b\u" });
            cfg.Connections.Add(new CfgConnection { Alias = "C1", Server = "h1" });
            cfg.Connections.Add(new CfgConnection { Alias = "C2", Server = "h2" });
            cfg.SelectedIdxSrc = 1;
            cfg.SelectedIdxCnn = 0;
            return cfg;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children; Single throws when the name matches no control or
            // several, so the test fails at the lookup.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        // Acts, from the message loop of the modal form shown next, on the newest open form that matches.
        static void Next(Predicate<Form> which, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it still fires while a modal ShowDialog
            // loop holds that thread.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Visible skips forms not yet shown, so a tick that comes too early simply waits
                // for the next one.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && which(f));
                if (form != null)
                {
                    // Disposed before act runs because act may start another modal loop, in which
                    // this timer would fire again and repeat the action.
                    timer.Dispose();
                    act(form);
                }
            };
            // With no match the timer keeps polling every 50 ms, so a dialog that never appears
            // leaves the timer running.
            timer.Start();
        }

        static void Dialog(string alias, string button)
        {
            // Excluding frmSelCfg keeps an early tick from typing into the selection form beneath.
            // Only the alias is set, and the other fields keep what the dialog loaded.
            Next(f => f is mdlBaseEdit && !(f is frmSelCfg), f =>
            {
                Find<TextBox>(f, "txtAlias").Text = alias;
                Click(f, button);
            });
        }

        static void Reply(DialogResult answer)
        {
            Next(f => !(f is mdlBaseEdit), f => f.DialogResult = answer);
        }

        /// <summary>
        /// Invoke returns only when Main has finished: Open, the selection dialog, and Save on
        /// confirm. The act must therefore close frmSelCfg.
        /// </summary>
        static void RunProgram(Action<frmSelCfg> act, params string[] args)
        {
            Next(f => f is frmSelCfg, f => act((frmSelCfg)f));
            typeof(frmSelCfg).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        static frmSelCfg Shown(CfgGarnoMex cfg)
        {
            // Config is set in the initializer, before Show raises Load; Show is modeless, so the
            // test keeps control and clicks directly.
            frmSelCfg frm = new frmSelCfg(new string[0]) { Config = cfg };
            frm.Show();
            return frm;
        }

        [Fact]
        public void StartLoadsConfigWaitingWhileItIsHeld()
        {
            Sample().Save();
            string title = null;
            string[] sources = null, connections = null;
            // These start at -2 so the asserts fail if act never ran, since a combo index never
            // goes below -1.
            int src = -2, cnn = -2;
            // FileShare.None keeps the saved file locked until the release timer disposes the
            // stream after 300 ms; the asserts show the saved values were still loaded.
            FileStream held = new FileStream(ConfigPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            Timer release = new Timer { Interval = 300 };
            release.Tick += (s, e) => { release.Dispose(); held.Dispose(); };
            release.Start();
            RunProgram(frm =>
            {
                title = frm.Text;
                sources = Find<ComboBox>(frm, "cmbOrigem").Items.Cast<string>().ToArray();
                connections = Find<ComboBox>(frm, "cmbConn").Items.Cast<string>().ToArray();
                src = Find<ComboBox>(frm, "cmbOrigem").SelectedIndex;
                cnn = Find<ComboBox>(frm, "cmbConn").SelectedIndex;
                Click(frm, "btnCancelar");
            }, "a", "b");
            // Each argument is followed by one space inside the brackets: "a" and "b" give "[a b
            // ]".
            Assert.Equal("KCMS Configurações [a b ]", title);
            Assert.Equal(new[] { "S1", "S2" }, sources);
            Assert.Equal(new[] { "C1", "C2" }, connections);
            Assert.Equal(1, src);
            Assert.Equal(0, cnn);
        }

        [Fact]
        public void ConfirmSavesSelectionsCancelSavesNothing()
        {
            Sample().Save();
            RunProgram(frm =>
            {
                Find<ComboBox>(frm, "cmbOrigem").SelectedIndex = 0;
                Find<ComboBox>(frm, "cmbConn").SelectedIndex = 1;
                // This run confirms, so Main saves the new selections 0 and 1.
                Click(frm, "btnConfirmar");
            });
            RunProgram(frm =>
            {
                Find<ComboBox>(frm, "cmbConn").SelectedIndex = 0;
                // This run cancels, so its change to index 0 is never saved.
                Click(frm, "btnCancelar");
            });
            CfgGarnoMex cfg = new CfgGarnoMex();
            cfg.Open();
            Assert.Equal(new[] { "S1", "S2" }, cfg.Sources.Select(s => s.Alias));
            Assert.Equal(new[] { "h1", "h2" }, cfg.Connections.Select(c => c.Server));
            Assert.Equal(0, cfg.SelectedIdxSrc);
            Assert.Equal(1, cfg.SelectedIdxCnn);

            // Text that is not XML makes Open end with no connections and index -1 instead of
            // throwing out of the test.
            File.WriteAllText(ConfigPath, "not xml");
            cfg.Open();
            Assert.Empty(cfg.Connections);
            Assert.Equal(-1, cfg.SelectedIdxCnn);
            // A missing file also clears what the object held: Sample's two connections are gone
            // after Open.
            File.Delete(ConfigPath);
            cfg = Sample();
            cfg.Open();
            Assert.Empty(cfg.Connections);
            Assert.Equal(-1, cfg.SelectedIdxCnn);
        }

        [Fact]
        public void SelectedIndexPastTheEndBecomesMinusOne()
        {
            CfgGarnoMex cfg = Sample();
            // With two connections, 1 is kept, while 2 equals Count and reads back as -1.
            cfg.SelectedIdxCnn = 1;
            Assert.Equal(1, cfg.SelectedIdxCnn);
            cfg.SelectedIdxCnn = 2;
            Assert.Equal(-1, cfg.SelectedIdxCnn);
            cfg.SelectedIdxSrc = 2;
            Assert.Equal(-1, cfg.SelectedIdxSrc);
        }

        [Fact]
        public void AddSourceAppendsAndSelectsItCancelAddsNothing()
        {
            CfgGarnoMex cfg = Sample();
            using (frmSelCfg frm = Shown(cfg))
            {
                ComboBox cmb = Find<ComboBox>(frm, "cmbOrigem");
                Dialog("S3", "btnConfirmar");
                Click(frm, "btnAddOrigem");
                Dialog("S4", "btnCancelar");
                Click(frm, "btnAddOrigem");
                Assert.Equal(new[] { "S1", "S2", "S3" }, cfg.Sources.Select(s => s.Alias));
                // Source was never typed, so this value is the one the add dialog started with.
                Assert.Equal(@"\\Servidor\Updates", cfg.Sources[2].Source);
                Assert.Equal(2, cmb.SelectedIndex);
                Assert.Equal("S3", cmb.Text);
            }
        }

        [Fact]
        public void AddConnectionAppendsAndSelectsItCancelAddsNothing()
        {
            CfgGarnoMex cfg = Sample();
            using (frmSelCfg frm = Shown(cfg))
            {
                Dialog("C3", "btnConfirmar");
                Click(frm, "btnAddConn");
                Dialog("C4", "btnCancelar");
                Click(frm, "btnAddConn");
                Assert.Equal(new[] { "C1", "C2", "C3" }, cfg.Connections.Select(c => c.Alias));
                // Server was never typed, so it stays as the new dialog loaded it: empty.
                Assert.Equal("", cfg.Connections[2].Server);
                Assert.Equal(2, Find<ComboBox>(frm, "cmbConn").SelectedIndex);
            }
        }

        [Fact]
        public void EditSourceCopiesBackOnlyOnConfirm()
        {
            CfgGarnoMex cfg = Sample();
            using (frmSelCfg frm = Shown(cfg))
            {
                ComboBox cmb = Find<ComboBox>(frm, "cmbOrigem");
                // Sample selects index 1, so the edits target S2.
                Dialog("X", "btnCancelar");
                Click(frm, "btnEditOrigem");
                Assert.Equal("S2", cfg.Sources[1].Alias);
                Dialog("S2b", "btnConfirmar");
                Click(frm, "btnEditOrigem");
                Assert.Equal("S2b", cfg.Sources[1].Alias);
                // The confirm copied the untouched Source text back unchanged.
                Assert.Equal(@"\\b\u", cfg.Sources[1].Source);
                Assert.Equal("S2b", cmb.Items[1]);
                // With no selection and no dialog queued, this click must return without opening
                // one, or the test would block.
                cmb.SelectedIndex = -1;
                Click(frm, "btnEditOrigem");
                Assert.Equal(new[] { "S1", "S2b" }, cfg.Sources.Select(s => s.Alias));
            }
        }

        [Fact]
        public void EditConnectionCopiesBackOnlyOnConfirm()
        {
            CfgGarnoMex cfg = Sample();
            using (frmSelCfg frm = Shown(cfg))
            {
                ComboBox cmb = Find<ComboBox>(frm, "cmbConn");
                // Sample selects C1; index 1 makes the edits target C2.
                cmb.SelectedIndex = 1;
                Dialog("X", "btnCancelar");
                Click(frm, "btnEdit");
                Assert.Equal("C2", cfg.Connections[1].Alias);
                Dialog("C2b", "btnConfirmar");
                Click(frm, "btnEdit");
                Assert.Equal("C2b", cfg.Connections[1].Alias);
                Assert.Equal("h2", cfg.Connections[1].Server);
                Assert.Equal("C2b", cmb.Items[1]);
                cmb.SelectedIndex = -1;
                Click(frm, "btnEdit");
                Assert.Equal(new[] { "C1", "C2b" }, cfg.Connections.Select(c => c.Alias));
            }
        }

        [Fact]
        public void RemoveSourceOnlyWhenAnsweredYes()
        {
            CfgGarnoMex cfg = Sample();
            using (frmSelCfg frm = Shown(cfg))
            {
                ComboBox cmb = Find<ComboBox>(frm, "cmbOrigem");
                Reply(DialogResult.No);
                Click(frm, "btnRemOrigem");
                Assert.Equal(2, cfg.Sources.Count);
                Reply(DialogResult.Yes);
                Click(frm, "btnRemOrigem");
                Assert.Equal(new[] { "S1" }, cfg.Sources.Select(s => s.Alias));
                Assert.Equal(new[] { "S1" }, cmb.Items.Cast<string>());
                // No answer is queued, so with S1 as the only entry this click must return without
                // asking, and one source stays.
                Click(frm, "btnRemOrigem");
                Assert.Single(cfg.Sources);
            }
        }

        [Fact]
        public void RemoveConnectionOnlyWhenAnsweredYes()
        {
            CfgGarnoMex cfg = Sample();
            using (frmSelCfg frm = Shown(cfg))
            {
                ComboBox cmb = Find<ComboBox>(frm, "cmbConn");
                Reply(DialogResult.No);
                Click(frm, "btnRemove");
                Assert.Equal(2, cfg.Connections.Count);
                Reply(DialogResult.Yes);
                Click(frm, "btnRemove");
                // The selected index is 0, so Yes removed C1 and left C2.
                Assert.Equal(new[] { "C2" }, cfg.Connections.Select(c => c.Alias));
                Assert.Equal(new[] { "C2" }, cmb.Items.Cast<string>());
                // As with sources, this click must return without asking.
                Click(frm, "btnRemove");
                Assert.Single(cfg.Connections);
            }
        }
    }
}
