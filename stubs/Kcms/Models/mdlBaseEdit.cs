// Stands in for the maker's Kcms library, which can't be had: the base edit dialog, with only the
// members GarnoMex and its dialogs use.
namespace Kcms.Models
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class mdlBaseEdit : Form
    {
        protected TabControl tcEdit;
        protected TabPage tbGeneral;
        protected Button btnConfirmar;
        protected Button btnCancelar;

        public mdlBaseEdit()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog modally; true when it was closed through ToConfirm.
        /// </summary>
        public bool Confirmed()
        {
            return base.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Closes the dialog as confirmed. Derived dialogs take their fields first, then call it.
        /// </summary>
        public virtual void ToConfirm()
        {
            base.DialogResult = DialogResult.OK;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            this.ToConfirm();
        }

        private void InitializeComponent()
        {
            this.tcEdit = new TabControl();
            this.tbGeneral = new TabPage();
            this.btnConfirmar = new Button();
            this.btnCancelar = new Button();
            this.tcEdit.SuspendLayout();
            base.SuspendLayout();
            this.tcEdit.Controls.Add(this.tbGeneral);
            this.tcEdit.Location = new Point(10, 9);
            this.tcEdit.Name = "tcEdit";
            this.tcEdit.SelectedIndex = 0;
            this.tcEdit.Size = new Size(0x1ad, 0xb4);
            this.tcEdit.TabIndex = 0;
            this.tbGeneral.Location = new Point(4, 22);
            this.tbGeneral.Name = "tbGeneral";
            this.tbGeneral.Padding = new Padding(3);
            this.tbGeneral.Size = new Size(0x1a5, 0x9a);
            this.tbGeneral.TabIndex = 0;
            this.tbGeneral.Text = "Geral";
            this.tbGeneral.UseVisualStyleBackColor = true;
            this.btnConfirmar.Location = new Point(0xfb, 0xc3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new Size(0x4b, 0x17);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(0x15b, 0xc3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(0x4b, 0x17);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancelar;
            base.ClientSize = new Size(0x1c1, 230);
            base.Controls.Add(this.btnCancelar);
            base.Controls.Add(this.btnConfirmar);
            base.Controls.Add(this.tcEdit);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "mdlBaseEdit";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.tcEdit.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
