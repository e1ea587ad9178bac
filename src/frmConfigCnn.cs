/*
 * Edits one CfgConnection in a modal dialog built on mdlBaseEdit. Load copies the six fields of
 * Config into text boxes, and ToConfirm writes them back into that same object before confirming.
 * A cancelled dialog never writes, so the caller's object changes only on confirm.
 */
namespace GarnoMex
{
    using Kcms.Models;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmConfigCnn : mdlBaseEdit
    {
        private Label label1;
        private TextBox txtAlias;
        private Label label2;
        private TextBox txtTipoDb;
        private Label label3;
        private TextBox txtServer;
        private Label label4;
        private TextBox txtDataBase;
        private Label label5;
        private TextBox txtUser;
        private Label label6;
        private TextBox txtPassword;

        public frmConfigCnn()
        {
            // A default object gives Load something to read when the caller assigns none; a
            // caller's own object must be set before the dialog is shown.
            this.Config = new CfgConnection();
            this.InitializeComponent();
        }

        public CfgConnection Config { get; set; }

        /// <summary>
        /// Load runs at the first show, so later changes to Config do not reach the boxes.
        /// </summary>
        private void frmConfigCnn_Load(object sender, EventArgs e)
        {
            this.txtAlias.Text = this.Config.Alias;
            this.txtTipoDb.Text = this.Config.TipoDb;
            this.txtServer.Text = this.Config.Server;
            this.txtDataBase.Text = this.Config.DataBase;
            this.txtUser.Text = this.Config.User;
            this.txtPassword.Text = this.Config.Password;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtAlias = new TextBox();
            this.label2 = new Label();
            this.txtTipoDb = new TextBox();
            this.label3 = new Label();
            this.txtServer = new TextBox();
            this.label4 = new Label();
            this.txtDataBase = new TextBox();
            this.label5 = new Label();
            this.txtUser = new TextBox();
            this.label6 = new Label();
            this.txtPassword = new TextBox();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            base.SuspendLayout();
            this.tbGeneral.Controls.Add(this.txtPassword);
            this.tbGeneral.Controls.Add(this.label6);
            this.tbGeneral.Controls.Add(this.txtUser);
            this.tbGeneral.Controls.Add(this.label5);
            this.tbGeneral.Controls.Add(this.txtDataBase);
            this.tbGeneral.Controls.Add(this.label4);
            this.tbGeneral.Controls.Add(this.txtServer);
            this.tbGeneral.Controls.Add(this.label3);
            this.tbGeneral.Controls.Add(this.txtTipoDb);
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
            this.label2.Text = "Tipo de banco";
            this.txtTipoDb.Location = new Point(100, 0x1f);
            this.txtTipoDb.Name = "txtTipoDb";
            this.txtTipoDb.Size = new Size(0x13a, 20);
            this.txtTipoDb.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 0x3b);
            this.label3.Name = "label3";
            this.label3.Text = "Servidor";
            this.txtServer.Location = new Point(100, 0x38);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(0x13a, 20);
            this.txtServer.TabIndex = 3;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 0x54);
            this.label4.Name = "label4";
            this.label4.Text = "Banco de dados";
            this.txtDataBase.Location = new Point(100, 0x51);
            this.txtDataBase.Name = "txtDataBase";
            this.txtDataBase.Size = new Size(0x13a, 20);
            this.txtDataBase.TabIndex = 4;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 0x6d);
            this.label5.Name = "label5";
            this.label5.Text = "Usuário";
            this.txtUser.Location = new Point(100, 0x6a);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(0x13a, 20);
            this.txtUser.TabIndex = 5;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 0x86);
            this.label6.Name = "label6";
            this.label6.Text = "Senha";
            this.txtPassword.Location = new Point(100, 0x83);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(0x13a, 20);
            this.txtPassword.TabIndex = 6;
            base.Name = "frmConfigCnn";
            this.Text = "Conexão";
            base.Load += new EventHandler(this.frmConfigCnn_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// All six fields go into Config before base.ToConfirm, so the object is complete when the
        /// base confirms; the '*' mask only hides the password on screen, and the text goes back as
        /// typed.
        /// </summary>
        public override void ToConfirm()
        {
            this.Config.Alias = this.txtAlias.Text;
            this.Config.TipoDb = this.txtTipoDb.Text;
            this.Config.Server = this.txtServer.Text;
            this.Config.DataBase = this.txtDataBase.Text;
            this.Config.User = this.txtUser.Text;
            this.Config.Password = this.txtPassword.Text;
            base.ToConfirm();
        }
    }
}
