namespace UserServiceSoftware.View.EnergyManager
{
    partial class SEM_PowerManagerControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.NumericUpDown_PowerLimit = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.NumericUpDown_PulsesPerkWh = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.Label_PulsesPerkWh = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.Checkbox_ActivateRelais = new Jalvalio.ControlLibrary.JalvalioCheckBox();
            this.NumericUpDown_SwitchOn_Threshold = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.Label_SwitchOn_Threshold = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.NumericUpDown_SwitchOn_HoldTime = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.NumericUpDown_SwitchOn_DelayTime = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.Label_SwitchOn_Latency = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.Label_SwitchOn_Delay = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.GroupBox_SwitchOnParameters = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.GroupBox_SwitchOffParameters = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.NumericUpDown_SwitchOff_Threshold = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.NumericUpDown_SwitchOff_HoldTime = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.Label_SwitchOff_Delay = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.NumericUpDown_SwitchOff_DelayTime = new Jalvalio.ControlLibrary.JalvalioNumericUpDown();
            this.Label_SwitchOff_Threshold = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.Label_SwitchOff_Latency = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.GroupBoxRelaisControl = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.ComboBoxPowerMeasureMode = new Jalvalio.ControlLibrary.JalvalioComboBox();
            this.GroupBoxPowerMeasureMode = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.Label_MeasurementMode = new Jalvalio.ControlLibrary.JalvalioLabel();
            this.GroupBox_PowerLimit = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.jalvalioGroupBox1 = new Jalvalio.ControlLibrary.JalvalioGroupBox();
            this.ButtonEnergyManagerRelaisHelper = new Jalvalio.ControlLibrary.JalvalioButton();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_PowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_PulsesPerkWh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOn_Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOn_HoldTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOn_DelayTime)).BeginInit();
            this.GroupBox_SwitchOnParameters.SuspendLayout();
            this.GroupBox_SwitchOffParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOff_Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOff_HoldTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOff_DelayTime)).BeginInit();
            this.GroupBoxRelaisControl.SuspendLayout();
            this.GroupBoxPowerMeasureMode.SuspendLayout();
            this.GroupBox_PowerLimit.SuspendLayout();
            this.jalvalioGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // NumericUpDown_PowerLimit
            // 
            this.NumericUpDown_PowerLimit.Location = new System.Drawing.Point(29, 41);
            this.NumericUpDown_PowerLimit.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.NumericUpDown_PowerLimit.Name = "NumericUpDown_PowerLimit";
            this.NumericUpDown_PowerLimit.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_PowerLimit.TabIndex = 0;
            this.NumericUpDown_PowerLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NumericUpDown_PulsesPerkWh
            // 
            this.NumericUpDown_PulsesPerkWh.Location = new System.Drawing.Point(14, 41);
            this.NumericUpDown_PulsesPerkWh.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NumericUpDown_PulsesPerkWh.Name = "NumericUpDown_PulsesPerkWh";
            this.NumericUpDown_PulsesPerkWh.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_PulsesPerkWh.TabIndex = 0;
            this.NumericUpDown_PulsesPerkWh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label_PulsesPerkWh
            // 
            this.Label_PulsesPerkWh.AutoSize = true;
            this.Label_PulsesPerkWh.Location = new System.Drawing.Point(11, 23);
            this.Label_PulsesPerkWh.Name = "Label_PulsesPerkWh";
            this.Label_PulsesPerkWh.Size = new System.Drawing.Size(79, 15);
            this.Label_PulsesPerkWh.TabIndex = 2;
            this.Label_PulsesPerkWh.Text = "Pulses / kWh";
            this.Label_PulsesPerkWh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Checkbox_ActivateRelais
            // 
            this.Checkbox_ActivateRelais.AutoSize = true;
            this.Checkbox_ActivateRelais.Location = new System.Drawing.Point(15, 0);
            this.Checkbox_ActivateRelais.Name = "Checkbox_ActivateRelais";
            this.Checkbox_ActivateRelais.Size = new System.Drawing.Size(59, 19);
            this.Checkbox_ActivateRelais.TabIndex = 3;
            this.Checkbox_ActivateRelais.Text = "Relais";
            this.Checkbox_ActivateRelais.UseVisualStyleBackColor = false;
            this.Checkbox_ActivateRelais.CheckedChanged += new System.EventHandler(this.jalvalioCheckBox1_CheckedChanged);
            // 
            // NumericUpDown_SwitchOn_Threshold
            // 
            this.NumericUpDown_SwitchOn_Threshold.Location = new System.Drawing.Point(23, 36);
            this.NumericUpDown_SwitchOn_Threshold.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.NumericUpDown_SwitchOn_Threshold.Name = "NumericUpDown_SwitchOn_Threshold";
            this.NumericUpDown_SwitchOn_Threshold.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_SwitchOn_Threshold.TabIndex = 0;
            this.NumericUpDown_SwitchOn_Threshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label_SwitchOn_Threshold
            // 
            this.Label_SwitchOn_Threshold.AutoSize = true;
            this.Label_SwitchOn_Threshold.Location = new System.Drawing.Point(20, 18);
            this.Label_SwitchOn_Threshold.Name = "Label_SwitchOn_Threshold";
            this.Label_SwitchOn_Threshold.Size = new System.Drawing.Size(83, 15);
            this.Label_SwitchOn_Threshold.TabIndex = 2;
            this.Label_SwitchOn_Threshold.Text = "Threshold [W]";
            this.Label_SwitchOn_Threshold.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NumericUpDown_SwitchOn_HoldTime
            // 
            this.NumericUpDown_SwitchOn_HoldTime.Location = new System.Drawing.Point(381, 36);
            this.NumericUpDown_SwitchOn_HoldTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.NumericUpDown_SwitchOn_HoldTime.Name = "NumericUpDown_SwitchOn_HoldTime";
            this.NumericUpDown_SwitchOn_HoldTime.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_SwitchOn_HoldTime.TabIndex = 0;
            this.NumericUpDown_SwitchOn_HoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NumericUpDown_SwitchOn_DelayTime
            // 
            this.NumericUpDown_SwitchOn_DelayTime.Location = new System.Drawing.Point(200, 36);
            this.NumericUpDown_SwitchOn_DelayTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.NumericUpDown_SwitchOn_DelayTime.Name = "NumericUpDown_SwitchOn_DelayTime";
            this.NumericUpDown_SwitchOn_DelayTime.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_SwitchOn_DelayTime.TabIndex = 0;
            this.NumericUpDown_SwitchOn_DelayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label_SwitchOn_Latency
            // 
            this.Label_SwitchOn_Latency.AutoSize = true;
            this.Label_SwitchOn_Latency.Location = new System.Drawing.Point(378, 18);
            this.Label_SwitchOn_Latency.Name = "Label_SwitchOn_Latency";
            this.Label_SwitchOn_Latency.Size = new System.Drawing.Size(65, 15);
            this.Label_SwitchOn_Latency.TabIndex = 2;
            this.Label_SwitchOn_Latency.Text = "Latency [s]";
            this.Label_SwitchOn_Latency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label_SwitchOn_Delay
            // 
            this.Label_SwitchOn_Delay.AutoSize = true;
            this.Label_SwitchOn_Delay.Location = new System.Drawing.Point(197, 18);
            this.Label_SwitchOn_Delay.Name = "Label_SwitchOn_Delay";
            this.Label_SwitchOn_Delay.Size = new System.Drawing.Size(68, 15);
            this.Label_SwitchOn_Delay.TabIndex = 2;
            this.Label_SwitchOn_Delay.Text = "Delay [min]";
            this.Label_SwitchOn_Delay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox_SwitchOnParameters
            // 
            this.GroupBox_SwitchOnParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox_SwitchOnParameters.Controls.Add(this.NumericUpDown_SwitchOn_Threshold);
            this.GroupBox_SwitchOnParameters.Controls.Add(this.NumericUpDown_SwitchOn_HoldTime);
            this.GroupBox_SwitchOnParameters.Controls.Add(this.Label_SwitchOn_Delay);
            this.GroupBox_SwitchOnParameters.Controls.Add(this.NumericUpDown_SwitchOn_DelayTime);
            this.GroupBox_SwitchOnParameters.Controls.Add(this.Label_SwitchOn_Threshold);
            this.GroupBox_SwitchOnParameters.Controls.Add(this.Label_SwitchOn_Latency);
            this.GroupBox_SwitchOnParameters.Location = new System.Drawing.Point(6, 25);
            this.GroupBox_SwitchOnParameters.Name = "GroupBox_SwitchOnParameters";
            this.GroupBox_SwitchOnParameters.Size = new System.Drawing.Size(733, 73);
            this.GroupBox_SwitchOnParameters.TabIndex = 4;
            this.GroupBox_SwitchOnParameters.TabStop = false;
            this.GroupBox_SwitchOnParameters.Text = "SwitchOnParamterers";
            // 
            // GroupBox_SwitchOffParameters
            // 
            this.GroupBox_SwitchOffParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox_SwitchOffParameters.Controls.Add(this.NumericUpDown_SwitchOff_Threshold);
            this.GroupBox_SwitchOffParameters.Controls.Add(this.NumericUpDown_SwitchOff_HoldTime);
            this.GroupBox_SwitchOffParameters.Controls.Add(this.Label_SwitchOff_Delay);
            this.GroupBox_SwitchOffParameters.Controls.Add(this.NumericUpDown_SwitchOff_DelayTime);
            this.GroupBox_SwitchOffParameters.Controls.Add(this.Label_SwitchOff_Threshold);
            this.GroupBox_SwitchOffParameters.Controls.Add(this.Label_SwitchOff_Latency);
            this.GroupBox_SwitchOffParameters.Location = new System.Drawing.Point(6, 104);
            this.GroupBox_SwitchOffParameters.Name = "GroupBox_SwitchOffParameters";
            this.GroupBox_SwitchOffParameters.Size = new System.Drawing.Size(733, 71);
            this.GroupBox_SwitchOffParameters.TabIndex = 4;
            this.GroupBox_SwitchOffParameters.TabStop = false;
            this.GroupBox_SwitchOffParameters.Text = "SwitchOffParamterers";
            // 
            // NumericUpDown_SwitchOff_Threshold
            // 
            this.NumericUpDown_SwitchOff_Threshold.Location = new System.Drawing.Point(23, 35);
            this.NumericUpDown_SwitchOff_Threshold.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.NumericUpDown_SwitchOff_Threshold.Name = "NumericUpDown_SwitchOff_Threshold";
            this.NumericUpDown_SwitchOff_Threshold.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_SwitchOff_Threshold.TabIndex = 0;
            this.NumericUpDown_SwitchOff_Threshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NumericUpDown_SwitchOff_HoldTime
            // 
            this.NumericUpDown_SwitchOff_HoldTime.Location = new System.Drawing.Point(381, 35);
            this.NumericUpDown_SwitchOff_HoldTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.NumericUpDown_SwitchOff_HoldTime.Name = "NumericUpDown_SwitchOff_HoldTime";
            this.NumericUpDown_SwitchOff_HoldTime.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_SwitchOff_HoldTime.TabIndex = 0;
            this.NumericUpDown_SwitchOff_HoldTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label_SwitchOff_Delay
            // 
            this.Label_SwitchOff_Delay.AutoSize = true;
            this.Label_SwitchOff_Delay.Location = new System.Drawing.Point(197, 17);
            this.Label_SwitchOff_Delay.Name = "Label_SwitchOff_Delay";
            this.Label_SwitchOff_Delay.Size = new System.Drawing.Size(68, 15);
            this.Label_SwitchOff_Delay.TabIndex = 2;
            this.Label_SwitchOff_Delay.Text = "Delay [min]";
            this.Label_SwitchOff_Delay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NumericUpDown_SwitchOff_DelayTime
            // 
            this.NumericUpDown_SwitchOff_DelayTime.Location = new System.Drawing.Point(200, 35);
            this.NumericUpDown_SwitchOff_DelayTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.NumericUpDown_SwitchOff_DelayTime.Name = "NumericUpDown_SwitchOff_DelayTime";
            this.NumericUpDown_SwitchOff_DelayTime.Size = new System.Drawing.Size(120, 21);
            this.NumericUpDown_SwitchOff_DelayTime.TabIndex = 0;
            this.NumericUpDown_SwitchOff_DelayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label_SwitchOff_Threshold
            // 
            this.Label_SwitchOff_Threshold.AutoSize = true;
            this.Label_SwitchOff_Threshold.Location = new System.Drawing.Point(20, 17);
            this.Label_SwitchOff_Threshold.Name = "Label_SwitchOff_Threshold";
            this.Label_SwitchOff_Threshold.Size = new System.Drawing.Size(83, 15);
            this.Label_SwitchOff_Threshold.TabIndex = 2;
            this.Label_SwitchOff_Threshold.Text = "Threshold [W]";
            this.Label_SwitchOff_Threshold.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label_SwitchOff_Latency
            // 
            this.Label_SwitchOff_Latency.AutoSize = true;
            this.Label_SwitchOff_Latency.Location = new System.Drawing.Point(378, 17);
            this.Label_SwitchOff_Latency.Name = "Label_SwitchOff_Latency";
            this.Label_SwitchOff_Latency.Size = new System.Drawing.Size(65, 15);
            this.Label_SwitchOff_Latency.TabIndex = 2;
            this.Label_SwitchOff_Latency.Text = "Latency [s]";
            this.Label_SwitchOff_Latency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBoxRelaisControl
            // 
            this.GroupBoxRelaisControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxRelaisControl.Controls.Add(this.GroupBox_SwitchOnParameters);
            this.GroupBoxRelaisControl.Controls.Add(this.GroupBox_SwitchOffParameters);
            this.GroupBoxRelaisControl.Controls.Add(this.Checkbox_ActivateRelais);
            this.GroupBoxRelaisControl.Location = new System.Drawing.Point(12, 89);
            this.GroupBoxRelaisControl.Name = "GroupBoxRelaisControl";
            this.GroupBoxRelaisControl.Size = new System.Drawing.Size(749, 184);
            this.GroupBoxRelaisControl.TabIndex = 6;
            this.GroupBoxRelaisControl.TabStop = false;
            // 
            // ComboBoxPowerMeasureMode
            // 
            this.ComboBoxPowerMeasureMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPowerMeasureMode.FormattingEnabled = true;
            this.ComboBoxPowerMeasureMode.Items.AddRange(new object[] {
            "Verbrauch",
            "Einspeisepunkt"});
            this.ComboBoxPowerMeasureMode.Location = new System.Drawing.Point(195, 40);
            this.ComboBoxPowerMeasureMode.Name = "ComboBoxPowerMeasureMode";
            this.ComboBoxPowerMeasureMode.Size = new System.Drawing.Size(235, 24);
            this.ComboBoxPowerMeasureMode.TabIndex = 7;
            this.ComboBoxPowerMeasureMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPowerMeasureMode_SelectedIndexChanged);
            // 
            // GroupBoxPowerMeasureMode
            // 
            this.GroupBoxPowerMeasureMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxPowerMeasureMode.Controls.Add(this.ComboBoxPowerMeasureMode);
            this.GroupBoxPowerMeasureMode.Controls.Add(this.NumericUpDown_PulsesPerkWh);
            this.GroupBoxPowerMeasureMode.Controls.Add(this.Label_MeasurementMode);
            this.GroupBoxPowerMeasureMode.Controls.Add(this.Label_PulsesPerkWh);
            this.GroupBoxPowerMeasureMode.Location = new System.Drawing.Point(204, 3);
            this.GroupBoxPowerMeasureMode.Name = "GroupBoxPowerMeasureMode";
            this.GroupBoxPowerMeasureMode.Size = new System.Drawing.Size(445, 80);
            this.GroupBoxPowerMeasureMode.TabIndex = 9;
            this.GroupBoxPowerMeasureMode.TabStop = false;
            this.GroupBoxPowerMeasureMode.Text = "Leistungsmessung";
            // 
            // Label_MeasurementMode
            // 
            this.Label_MeasurementMode.AutoSize = true;
            this.Label_MeasurementMode.Location = new System.Drawing.Point(192, 23);
            this.Label_MeasurementMode.Name = "Label_MeasurementMode";
            this.Label_MeasurementMode.Size = new System.Drawing.Size(129, 15);
            this.Label_MeasurementMode.TabIndex = 2;
            this.Label_MeasurementMode.Text = "Point of measurement";
            this.Label_MeasurementMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox_PowerLimit
            // 
            this.GroupBox_PowerLimit.Controls.Add(this.NumericUpDown_PowerLimit);
            this.GroupBox_PowerLimit.Location = new System.Drawing.Point(12, 3);
            this.GroupBox_PowerLimit.Name = "GroupBox_PowerLimit";
            this.GroupBox_PowerLimit.Size = new System.Drawing.Size(186, 80);
            this.GroupBox_PowerLimit.TabIndex = 10;
            this.GroupBox_PowerLimit.TabStop = false;
            this.GroupBox_PowerLimit.Text = "PowerLimit";
            // 
            // jalvalioGroupBox1
            // 
            this.jalvalioGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jalvalioGroupBox1.Controls.Add(this.ButtonEnergyManagerRelaisHelper);
            this.jalvalioGroupBox1.Location = new System.Drawing.Point(655, 3);
            this.jalvalioGroupBox1.Name = "jalvalioGroupBox1";
            this.jalvalioGroupBox1.Size = new System.Drawing.Size(106, 80);
            this.jalvalioGroupBox1.TabIndex = 11;
            this.jalvalioGroupBox1.TabStop = false;
            // 
            // ButtonEnergyManagerRelaisHelper
            // 
            this.ButtonEnergyManagerRelaisHelper.Location = new System.Drawing.Point(21, 41);
            this.ButtonEnergyManagerRelaisHelper.Name = "ButtonEnergyManagerRelaisHelper";
            this.ButtonEnergyManagerRelaisHelper.Size = new System.Drawing.Size(75, 23);
            this.ButtonEnergyManagerRelaisHelper.TabIndex = 0;
            this.ButtonEnergyManagerRelaisHelper.Text = "?";
            this.ButtonEnergyManagerRelaisHelper.UseVisualStyleBackColor = false;
            this.ButtonEnergyManagerRelaisHelper.Click += new System.EventHandler(this.ButtonEnergyManagerRelaisHelper_Click);
            // 
            // SEM_PowerManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.jalvalioGroupBox1);
            this.Controls.Add(this.GroupBox_PowerLimit);
            this.Controls.Add(this.GroupBoxPowerMeasureMode);
            this.Controls.Add(this.GroupBoxRelaisControl);
            this.Name = "SEM_PowerManagerControl";
            this.Size = new System.Drawing.Size(775, 286);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_PowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_PulsesPerkWh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOn_Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOn_HoldTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOn_DelayTime)).EndInit();
            this.GroupBox_SwitchOnParameters.ResumeLayout(false);
            this.GroupBox_SwitchOnParameters.PerformLayout();
            this.GroupBox_SwitchOffParameters.ResumeLayout(false);
            this.GroupBox_SwitchOffParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOff_Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOff_HoldTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_SwitchOff_DelayTime)).EndInit();
            this.GroupBoxRelaisControl.ResumeLayout(false);
            this.GroupBoxRelaisControl.PerformLayout();
            this.GroupBoxPowerMeasureMode.ResumeLayout(false);
            this.GroupBoxPowerMeasureMode.PerformLayout();
            this.GroupBox_PowerLimit.ResumeLayout(false);
            this.jalvalioGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_PowerLimit;
        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_PulsesPerkWh;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_PulsesPerkWh;
        private Jalvalio.ControlLibrary.JalvalioCheckBox Checkbox_ActivateRelais;
        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_SwitchOn_Threshold;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_SwitchOn_Threshold;
        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_SwitchOn_HoldTime;
        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_SwitchOn_DelayTime;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_SwitchOn_Latency;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_SwitchOn_Delay;
        private Jalvalio.ControlLibrary.JalvalioGroupBox GroupBox_SwitchOnParameters;
        private Jalvalio.ControlLibrary.JalvalioGroupBox GroupBox_SwitchOffParameters;
        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_SwitchOff_Threshold;
        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_SwitchOff_HoldTime;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_SwitchOff_Delay;
        private Jalvalio.ControlLibrary.JalvalioNumericUpDown NumericUpDown_SwitchOff_DelayTime;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_SwitchOff_Threshold;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_SwitchOff_Latency;
        private Jalvalio.ControlLibrary.JalvalioGroupBox GroupBoxRelaisControl;
        private Jalvalio.ControlLibrary.JalvalioComboBox ComboBoxPowerMeasureMode;
        private Jalvalio.ControlLibrary.JalvalioGroupBox GroupBoxPowerMeasureMode;
        private Jalvalio.ControlLibrary.JalvalioGroupBox GroupBox_PowerLimit;
        private Jalvalio.ControlLibrary.JalvalioLabel Label_MeasurementMode;
        private Jalvalio.ControlLibrary.JalvalioGroupBox jalvalioGroupBox1;
        private Jalvalio.ControlLibrary.JalvalioButton ButtonEnergyManagerRelaisHelper;
    }
}
