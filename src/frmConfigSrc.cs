/*
 * Edits one CfgSource, an alias and a folder, in a modal dialog: Load fills two text boxes from
 * Settings, and ToConfirm writes them back into that same object, so cancelling leaves it
 * unchanged.
 */
namespace GarnoMex
{
    using Kcms.Models;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmConfigSrc : mdlBaseEdit
    {
        private Label label1;
        private TextBox txtAlias;
        private Label label2;
        private TextBox txtSource;

        public frmConfigSrc()
        {
            this.Settings = new CfgSource();
            this.InitializeComponent();
        }

        public CfgSource Settings { get; set; }

        /// <summary>
        /// Runs at the first show, so Settings must be assigned before then.
        /// </summary>
        private void frmConfigSrc_Load(object sender, EventArgs e)
        {
            this.txtAlias.Text = this.Settings.Alias;
            this.txtSource.Text = this.Settings.Source;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtAlias = new TextBox();
            this.label2 = new Label();
            this.txtSource = new TextBox();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            base.SuspendLayout();
            this.tbGeneral.Controls.Add(this.txtSource);
            this.tbGeneral.Controls.Add(this.label2);
            this.tbGeneral.Controls.Add(this.txtAlias);
            this.tbGeneral.Controls.Add(this.label1);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Alias";
            this.txtAlias.Location = new Point(100, 6);
            this.txtAlias.Name = "txtAlias";
            this.txtAlias.Size = new Size(0x13a, 20);
            this.txtAlias.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 0x22);
            this.label2.Name = "label2";
            this.label2.Text = "Pasta";
            this.txtSource.Location = new Point(100, 0x1f);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new Size(0x13a, 20);
            this.txtSource.TabIndex = 2;
            base.Name = "frmConfigSrc";
            this.Text = "Origem";
            base.Load += new EventHandler(this.frmConfigSrc_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public override void ToConfirm()
        {
            this.Settings.Alias = this.txtAlias.Text;
            this.Settings.Source = this.txtSource.Text;
            base.ToConfirm();
        }
    }
}
