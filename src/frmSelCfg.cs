/*
 * Dialog that lets the user pick, add, edit and remove the sources and connections held in a
 * CfgGarnoMex assigned to Config. Each combo box is filled in list order, so a combo index matches
 * the list index; adds append to both and removes delete the same index from both, keeping them
 * aligned. Edits go through frmConfigCnn and frmConfigSrc dialogs and are written back with
 * Assign. On confirmation ToConfirm copies both combo selections into Config's selected indices
 * before the base confirmation runs.
 */
namespace GarnoMex
{
    using Kcms.Dialog;
    using Kcms.Models;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmSelCfg : mdlBaseEdit
    {
        private ComboBox cmbConn;
        private Label label1;
        private Button btnRemove;
        private Button btnEdit;
        private Button btnAddConn;
        private Button btnRemOrigem;
        private Button btnEditOrigem;
        private Button btnAddOrigem;
        private Label label2;
        private ComboBox cmbOrigem;
        private IContainer components;
        private CfgGarnoMex config;
        /// <summary>
        /// Command-line arguments shown in the window title; only the string[] constructor sets
        /// them.
        /// </summary>
        private string[] arguments;

        public frmSelCfg()
        {
            this.components = null;
            this.InitializeComponent();
        }

        public frmSelCfg(string[] Args) : this()
        {
            this.args = Args;
        }

        public CfgGarnoMex Config
        {
            get
            {
                return this.config;
            }
            set
            {
                this.config = value;
            }
        }

        private string[] args
        {
            get
            {
                return this.arguments;
            }
            set
            {
                this.arguments = value;
            }
        }

        /// <summary>
        /// Rebuilds both combo boxes from Config and restores the stored selections, where -1
        /// leaves a combo unselected. Any exception, such as Config still being null, is swallowed
        /// and the combos stay as far as they were filled.
        /// </summary>
        public void CarregaDados()
        {
            try
            {
                this.cmbConn.Items.Clear();
                int i = 0;
                while (i < this.Config.Connections.Count)
                {
                    this.cmbConn.Items.Add(this.Config.Connections[i].Alias);
                    i++;
                }
                this.cmbConn.SelectedIndex = this.Config.SelectedIdxCnn;
                this.cmbOrigem.Items.Clear();
                i = 0;
                while (i < this.Config.Sources.Count)
                {
                    this.cmbOrigem.Items.Add(this.Config.Sources[i].Alias);
                    i++;
                }
                this.cmbOrigem.SelectedIndex = this.Config.SelectedIdxSrc;
            }
            catch
            {
            }
        }

        private void AddConnection()
        {
            frmConfigCnn cnn = new frmConfigCnn();
            if (cnn.Confirmed())
            {
                this.Config.Connections.Add(cnn.Config);
                this.cmbConn.Items.Add(cnn.Config.Alias);
                // Selects the just-added last item, which sits at the same position as the new
                // list entry.
                this.cmbConn.SelectedIndex = this.cmbConn.Items.Count - 1;
            }
        }

        private void AddSource()
        {
            frmConfigSrc src = new frmConfigSrc();
            if (src.Confirmed())
            {
                this.Config.Sources.Add(src.Settings);
                this.cmbOrigem.Items.Add(src.Settings.Alias);
                this.cmbOrigem.SelectedIndex = this.cmbOrigem.Items.Count - 1;
            }
        }

        private void RemoveConnection()
        {
            int index = this.cmbConn.SelectedIndex;
            // Nothing happens with no selection or when the user declines the question; otherwise
            // the same index is removed from both the combo and the list.
            if (index != -1 && Msg.Question("Tem certeza que deseja remover esta conexão ?"))
            {
                this.cmbConn.Items.RemoveAt(index);
                this.Config.Connections.RemoveAt(index);
            }
        }

        private void RemoveSource()
        {
            int index = this.cmbOrigem.SelectedIndex;
            if (index != -1 && Msg.Question("Tem certeza que deseja remover a configuração para esta pasta ?"))
            {
                this.cmbOrigem.Items.RemoveAt(index);
                this.Config.Sources.RemoveAt(index);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.AddConnection();
        }

        private void btnAddConn_Click(object sender, EventArgs e)
        {
            this.AddConnection();
        }

        private void btnAddOrigem_Click(object sender, EventArgs e)
        {
            this.AddSource();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.EditConnection();
        }

        private void btnEditOrigem_Click(object sender, EventArgs e)
        {
            this.EditSource();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            this.RemoveConnection();
        }

        private void btnRemOrigem_Click(object sender, EventArgs e)
        {
            this.RemoveSource();
        }

        private void EditConnection()
        {
            frmConfigCnn cnn;
            if (this.cmbConn.SelectedIndex != -1)
            {
                // Pointing the stored selection at the combo index makes SelectedCnn refer to the
                // entry being edited.
                this.Config.SelectedIdxCnn = this.cmbConn.SelectedIndex;
                cnn = new frmConfigCnn();
                // The dialog edits its own Config object, filled here by Assign, and the stored
                // entry is overwritten only after the dialog is confirmed.
                cnn.Config.Assign(this.Config.SelectedCnn);
                if (cnn.Confirmed())
                {
                    this.Config.SelectedCnn.Assign(cnn.Config);
                    // Refreshes the combo text in place, since the alias may have changed during
                    // the edit.
                    this.cmbConn.Items[this.cmbConn.SelectedIndex] = this.Config.SelectedCnn.Alias;
                }
            }
        }

        private void EditSource()
        {
            frmConfigSrc src;
            if (this.cmbOrigem.SelectedIndex != -1)
            {
                // Same pattern as EditConnection: select the entry, copy it into the dialog's
                // Settings, and on confirmation write it back and refresh the alias.
                this.Config.SelectedIdxSrc = this.cmbOrigem.SelectedIndex;
                src = new frmConfigSrc();
                src.Settings.Assign(this.Config.SelectedSrc);
                if (src.Confirmed())
                {
                    this.Config.SelectedSrc.Assign(src.Settings);
                    this.cmbOrigem.Items[this.cmbOrigem.SelectedIndex] = this.Config.SelectedSrc.Alias;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmSelCfg_Load(object sender, EventArgs e)
        {
            this.CarregaDados();
            // The combos are filled first, then the arguments are appended to the window title.
            this.Text = "KCMS Configurações [" + this.getArgs() + "]";
        }

        private string getArgs()
        {
            // Joins each argument followed by a space, e.g. {"a","b"} gives "a b "; it reads args
            // directly, so they must have been set through the string[] constructor.
            string str = "";
            for (int i = 0; i < this.args.Length; i++)
            {
                str = str + this.args[i] + " ";
            }
            return str;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelCfg));
            this.cmbConn = new ComboBox();
            this.label1 = new Label();
            this.btnAddConn = new Button();
            this.btnEdit = new Button();
            this.btnRemove = new Button();
            this.btnRemOrigem = new Button();
            this.btnEditOrigem = new Button();
            this.btnAddOrigem = new Button();
            this.label2 = new Label();
            this.cmbOrigem = new ComboBox();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            base.SuspendLayout();
            this.tbGeneral.Controls.Add(this.btnRemOrigem);
            this.tbGeneral.Controls.Add(this.btnEditOrigem);
            this.tbGeneral.Controls.Add(this.btnAddOrigem);
            this.tbGeneral.Controls.Add(this.label2);
            this.tbGeneral.Controls.Add(this.cmbOrigem);
            this.tbGeneral.Controls.Add(this.btnRemove);
            this.tbGeneral.Controls.Add(this.btnEdit);
            this.tbGeneral.Controls.Add(this.btnAddConn);
            this.tbGeneral.Controls.Add(this.label1);
            this.tbGeneral.Controls.Add(this.cmbConn);
            this.tbGeneral.Size = new Size(0x1a5, 0x9a);
            this.tcEdit.Size = new Size(0x1ad, 0xb4);
            this.tcEdit.TabIndex = 0;
            base.btnCancelar.Location = new Point(0x15b, 0xc3);
            base.btnConfirmar.Location = new Point(0xfb, 0xc3);
            base.btnConfirmar.TabIndex = 2;
            this.cmbConn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbConn.FormattingEnabled = true;
            this.cmbConn.Location = new Point(6, 0x58);
            this.cmbConn.Name = "cmbConn";
            this.cmbConn.Size = new Size(0x174, 0x15);
            this.cmbConn.TabIndex = 6;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 0x48);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x31, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Conexão";
            this.btnAddConn.Location = new Point(9, 0x73);
            this.btnAddConn.Name = "btnAddConn";
            this.btnAddConn.Size = new Size(0x4b, 0x17);
            this.btnAddConn.TabIndex = 7;
            this.btnAddConn.Text = "Adicionar";
            this.btnAddConn.UseVisualStyleBackColor = true;
            this.btnAddConn.Click += new EventHandler(this.btnAddConn_Click);
            this.btnEdit.Location = new Point(90, 0x73);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(0x4b, 0x17);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "Editar";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnRemove.Location = new Point(0xab, 0x73);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(0x4b, 0x17);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "Remover";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnRemOrigem.Location = new Point(0xab, 0x2e);
            this.btnRemOrigem.Name = "btnRemOrigem";
            this.btnRemOrigem.Size = new Size(0x4b, 0x17);
            this.btnRemOrigem.TabIndex = 4;
            this.btnRemOrigem.Text = "Remover";
            this.btnRemOrigem.UseVisualStyleBackColor = true;
            this.btnRemOrigem.Click += new EventHandler(this.btnRemOrigem_Click);
            this.btnEditOrigem.Location = new Point(90, 0x2e);
            this.btnEditOrigem.Name = "btnEditOrigem";
            this.btnEditOrigem.Size = new Size(0x4b, 0x17);
            this.btnEditOrigem.TabIndex = 3;
            this.btnEditOrigem.Text = "Editar";
            this.btnEditOrigem.UseVisualStyleBackColor = true;
            this.btnEditOrigem.Click += new EventHandler(this.btnEditOrigem_Click);
            this.btnAddOrigem.Location = new Point(9, 0x2e);
            this.btnAddOrigem.Name = "btnAddOrigem";
            this.btnAddOrigem.Size = new Size(0x4b, 0x17);
            this.btnAddOrigem.TabIndex = 2;
            this.btnAddOrigem.Text = "Adicionar";
            this.btnAddOrigem.UseVisualStyleBackColor = true;
            this.btnAddOrigem.Click += new EventHandler(this.btnAddOrigem_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Origem";
            this.cmbOrigem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrigem.FormattingEnabled = true;
            this.cmbOrigem.Location = new Point(6, 0x13);
            this.cmbOrigem.Name = "cmbOrigem";
            this.cmbOrigem.Size = new Size(0x174, 0x15);
            this.cmbOrigem.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1c1, 230);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "frmSelCfg";
            base.ShowInTaskbar = true;
            this.Text = "KCMS Configurações";
            base.Load += new EventHandler(this.frmSelCfg_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public override void ToConfirm()
        {
            // The setters turn an index past the list's end into -1, and -1 from a combo with no
            // selection is stored as is.
            this.Config.SelectedIdxCnn = this.cmbConn.SelectedIndex;
            this.Config.SelectedIdxSrc = this.cmbOrigem.SelectedIndex;
            base.ToConfirm();
        }
    }
}
