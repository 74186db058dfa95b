namespace TellMeColor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Label lblRgb;
        private System.Windows.Forms.Label lblHex;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnPick;
        private TextBox m_TextBoxRGB;
        private TextBox m_TextBoxHex;
        private TextBox m_TextBoxColorName;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            panelColor = new Panel();
            lblRgb = new Label();
            lblHex = new Label();
            lblName = new Label();
            btnPick = new Button();
            m_TextBoxRGB = new TextBox();
            m_TextBoxHex = new TextBox();
            m_TextBoxColorName = new TextBox();
            SuspendLayout();
            // 
            // panelColor
            // 
            panelColor.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(panelColor, "panelColor");
            panelColor.Name = "panelColor";
            // 
            // lblRgb
            // 
            resources.ApplyResources(lblRgb, "lblRgb");
            lblRgb.Name = "lblRgb";
            // 
            // lblHex
            // 
            resources.ApplyResources(lblHex, "lblHex");
            lblHex.Name = "lblHex";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // btnPick
            // 
            resources.ApplyResources(btnPick, "btnPick");
            btnPick.Name = "btnPick";
            btnPick.UseVisualStyleBackColor = true;
            btnPick.Click += btnPick_Click;
            // 
            // m_TextBoxRGB
            // 
            resources.ApplyResources(m_TextBoxRGB, "m_TextBoxRGB");
            m_TextBoxRGB.Name = "m_TextBoxRGB";
            m_TextBoxRGB.ReadOnly = true;
            // 
            // m_TextBoxHex
            // 
            resources.ApplyResources(m_TextBoxHex, "m_TextBoxHex");
            m_TextBoxHex.Name = "m_TextBoxHex";
            m_TextBoxHex.ReadOnly = true;
            // 
            // m_TextBoxColorName
            // 
            resources.ApplyResources(m_TextBoxColorName, "m_TextBoxColorName");
            m_TextBoxColorName.Name = "m_TextBoxColorName";
            m_TextBoxColorName.ReadOnly = true;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(m_TextBoxColorName);
            Controls.Add(m_TextBoxHex);
            Controls.Add(m_TextBoxRGB);
            Controls.Add(btnPick);
            Controls.Add(lblName);
            Controls.Add(lblHex);
            Controls.Add(lblRgb);
            Controls.Add(panelColor);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "MainForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
