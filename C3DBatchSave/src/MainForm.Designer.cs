namespace C3D_BatchSave
{
    partial class MainForm
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBox_TargetFolder = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_TargetFolder = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_Include = new System.Windows.Forms.GroupBox();
            this.listBox_Includes = new System.Windows.Forms.ListBox();
            this.button_AllDir = new System.Windows.Forms.Button();
            this.button_Remove = new System.Windows.Forms.Button();
            this.button_Add = new System.Windows.Forms.Button();
            this.groupBox_Exclude = new System.Windows.Forms.GroupBox();
            this.listBox_Exclude = new System.Windows.Forms.ListBox();
            this.button_RemoveExclude = new System.Windows.Forms.Button();
            this.button_AddExclude = new System.Windows.Forms.Button();
            this.groupBox_Skip = new System.Windows.Forms.GroupBox();
            this.checkBox_InComp = new System.Windows.Forms.CheckBox();
            this.checkBox_nonecivil = new System.Windows.Forms.CheckBox();
            this.checkBox_SkipReadonly = new System.Windows.Forms.CheckBox();
            this.checkBox_SkipLastSuc = new System.Windows.Forms.CheckBox();
            this.checkBox_skipAfter = new System.Windows.Forms.CheckBox();
            this.checkBox_SkipBefore = new System.Windows.Forms.CheckBox();
            this.dateTimePicker_after = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_before = new System.Windows.Forms.DateTimePicker();
            this.checkBox_ShowCmd = new System.Windows.Forms.CheckBox();
            this.comboBox_c3dversion = new System.Windows.Forms.ComboBox();
            this.numericUpDown_Timeout = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_ProcCount = new System.Windows.Forms.NumericUpDown();
            this.checkBox_MultiProc = new System.Windows.Forms.CheckBox();
            this.checkBox_Timeout = new System.Windows.Forms.CheckBox();
            this.label_Minutes = new System.Windows.Forms.Label();
            this.groupBox_Status = new System.Windows.Forms.GroupBox();
            this.progressBar_Processes = new System.Windows.Forms.ProgressBar();
            this.label_message = new System.Windows.Forms.Label();
            this.button_Help = new System.Windows.Forms.Button();
            this.groupBox_TargetCivil = new System.Windows.Forms.GroupBox();
            this.groupBox_TargetScript = new System.Windows.Forms.GroupBox();
            this.textBox_ScriptFolder = new System.Windows.Forms.TextBox();
            this.button_ScriptAddFolder = new System.Windows.Forms.Button();
            this.button_ScriptEdit = new System.Windows.Forms.Button();
            this.comboBox_Script = new System.Windows.Forms.ComboBox();
            this.checkBox_LoadBundles = new System.Windows.Forms.CheckBox();
            this.groupBox_ProcessSetting = new System.Windows.Forms.GroupBox();
            this.checkBox_DeleteBak = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel_Client = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Button = new System.Windows.Forms.TableLayoutPanel();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Log = new System.Windows.Forms.Button();
            this.button_Quit = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Constraint = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_TargetFolder.SuspendLayout();
            this.tableLayoutPanel_TargetFolder.SuspendLayout();
            this.groupBox_Include.SuspendLayout();
            this.groupBox_Exclude.SuspendLayout();
            this.groupBox_Skip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Timeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ProcCount)).BeginInit();
            this.groupBox_Status.SuspendLayout();
            this.groupBox_TargetCivil.SuspendLayout();
            this.groupBox_TargetScript.SuspendLayout();
            this.groupBox_ProcessSetting.SuspendLayout();
            this.tableLayoutPanel_Client.SuspendLayout();
            this.tableLayoutPanel_Button.SuspendLayout();
            this.tableLayoutPanel_Constraint.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_TargetFolder
            // 
            this.groupBox_TargetFolder.Controls.Add(this.tableLayoutPanel_TargetFolder);
            resources.ApplyResources(this.groupBox_TargetFolder, "groupBox_TargetFolder");
            this.groupBox_TargetFolder.Name = "groupBox_TargetFolder";
            this.groupBox_TargetFolder.TabStop = false;
            // 
            // tableLayoutPanel_TargetFolder
            // 
            resources.ApplyResources(this.tableLayoutPanel_TargetFolder, "tableLayoutPanel_TargetFolder");
            this.tableLayoutPanel_TargetFolder.Controls.Add(this.groupBox_Include, 0, 0);
            this.tableLayoutPanel_TargetFolder.Controls.Add(this.groupBox_Exclude, 0, 2);
            this.tableLayoutPanel_TargetFolder.Name = "tableLayoutPanel_TargetFolder";
            // 
            // groupBox_Include
            // 
            resources.ApplyResources(this.groupBox_Include, "groupBox_Include");
            this.groupBox_Include.Controls.Add(this.listBox_Includes);
            this.groupBox_Include.Controls.Add(this.button_AllDir);
            this.groupBox_Include.Controls.Add(this.button_Remove);
            this.groupBox_Include.Controls.Add(this.button_Add);
            this.groupBox_Include.Name = "groupBox_Include";
            this.groupBox_Include.TabStop = false;
            // 
            // listBox_Includes
            // 
            resources.ApplyResources(this.listBox_Includes, "listBox_Includes");
            this.listBox_Includes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBox_Includes.FormattingEnabled = true;
            this.listBox_Includes.Name = "listBox_Includes";
            this.listBox_Includes.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Includes_DrawItem);
            // 
            // button_AllDir
            // 
            resources.ApplyResources(this.button_AllDir, "button_AllDir");
            this.button_AllDir.Name = "button_AllDir";
            this.button_AllDir.UseVisualStyleBackColor = true;
            this.button_AllDir.Click += new System.EventHandler(this.button_AllDir_Click);
            // 
            // button_Remove
            // 
            resources.ApplyResources(this.button_Remove, "button_Remove");
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.UseVisualStyleBackColor = true;
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // button_Add
            // 
            resources.ApplyResources(this.button_Add, "button_Add");
            this.button_Add.Name = "button_Add";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // groupBox_Exclude
            // 
            resources.ApplyResources(this.groupBox_Exclude, "groupBox_Exclude");
            this.groupBox_Exclude.Controls.Add(this.listBox_Exclude);
            this.groupBox_Exclude.Controls.Add(this.button_RemoveExclude);
            this.groupBox_Exclude.Controls.Add(this.button_AddExclude);
            this.groupBox_Exclude.Name = "groupBox_Exclude";
            this.groupBox_Exclude.TabStop = false;
            // 
            // listBox_Exclude
            // 
            resources.ApplyResources(this.listBox_Exclude, "listBox_Exclude");
            this.listBox_Exclude.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBox_Exclude.FormattingEnabled = true;
            this.listBox_Exclude.Name = "listBox_Exclude";
            this.listBox_Exclude.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Exclude_DrawItem);
            // 
            // button_RemoveExclude
            // 
            resources.ApplyResources(this.button_RemoveExclude, "button_RemoveExclude");
            this.button_RemoveExclude.Name = "button_RemoveExclude";
            this.button_RemoveExclude.UseVisualStyleBackColor = true;
            this.button_RemoveExclude.Click += new System.EventHandler(this.button_RemoveExclude_Click);
            // 
            // button_AddExclude
            // 
            resources.ApplyResources(this.button_AddExclude, "button_AddExclude");
            this.button_AddExclude.Name = "button_AddExclude";
            this.button_AddExclude.UseVisualStyleBackColor = true;
            this.button_AddExclude.Click += new System.EventHandler(this.button_AddExclude_Click);
            // 
            // groupBox_Skip
            // 
            resources.ApplyResources(this.groupBox_Skip, "groupBox_Skip");
            this.groupBox_Skip.Controls.Add(this.checkBox_InComp);
            this.groupBox_Skip.Controls.Add(this.checkBox_nonecivil);
            this.groupBox_Skip.Controls.Add(this.checkBox_SkipReadonly);
            this.groupBox_Skip.Controls.Add(this.checkBox_SkipLastSuc);
            this.groupBox_Skip.Controls.Add(this.checkBox_skipAfter);
            this.groupBox_Skip.Controls.Add(this.checkBox_SkipBefore);
            this.groupBox_Skip.Controls.Add(this.dateTimePicker_after);
            this.groupBox_Skip.Controls.Add(this.dateTimePicker_before);
            this.groupBox_Skip.Name = "groupBox_Skip";
            this.groupBox_Skip.TabStop = false;
            // 
            // checkBox_InComp
            // 
            resources.ApplyResources(this.checkBox_InComp, "checkBox_InComp");
            this.checkBox_InComp.Checked = true;
            this.checkBox_InComp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_InComp.Name = "checkBox_InComp";
            this.checkBox_InComp.UseVisualStyleBackColor = true;
            // 
            // checkBox_nonecivil
            // 
            resources.ApplyResources(this.checkBox_nonecivil, "checkBox_nonecivil");
            this.checkBox_nonecivil.Checked = true;
            this.checkBox_nonecivil.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_nonecivil.Name = "checkBox_nonecivil";
            this.checkBox_nonecivil.UseVisualStyleBackColor = true;
            // 
            // checkBox_SkipReadonly
            // 
            resources.ApplyResources(this.checkBox_SkipReadonly, "checkBox_SkipReadonly");
            this.checkBox_SkipReadonly.Checked = true;
            this.checkBox_SkipReadonly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_SkipReadonly.Name = "checkBox_SkipReadonly";
            this.checkBox_SkipReadonly.UseVisualStyleBackColor = true;
            // 
            // checkBox_SkipLastSuc
            // 
            resources.ApplyResources(this.checkBox_SkipLastSuc, "checkBox_SkipLastSuc");
            this.checkBox_SkipLastSuc.Checked = true;
            this.checkBox_SkipLastSuc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_SkipLastSuc.Name = "checkBox_SkipLastSuc";
            this.checkBox_SkipLastSuc.UseVisualStyleBackColor = true;
            // 
            // checkBox_skipAfter
            // 
            resources.ApplyResources(this.checkBox_skipAfter, "checkBox_skipAfter");
            this.checkBox_skipAfter.Name = "checkBox_skipAfter";
            this.checkBox_skipAfter.UseVisualStyleBackColor = true;
            // 
            // checkBox_SkipBefore
            // 
            resources.ApplyResources(this.checkBox_SkipBefore, "checkBox_SkipBefore");
            this.checkBox_SkipBefore.Name = "checkBox_SkipBefore";
            this.checkBox_SkipBefore.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker_after
            // 
            resources.ApplyResources(this.dateTimePicker_after, "dateTimePicker_after");
            this.dateTimePicker_after.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker_after.Name = "dateTimePicker_after";
            this.dateTimePicker_after.Value = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            // 
            // dateTimePicker_before
            // 
            resources.ApplyResources(this.dateTimePicker_before, "dateTimePicker_before");
            this.dateTimePicker_before.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker_before.Name = "dateTimePicker_before";
            this.dateTimePicker_before.Value = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            // 
            // checkBox_ShowCmd
            // 
            resources.ApplyResources(this.checkBox_ShowCmd, "checkBox_ShowCmd");
            this.checkBox_ShowCmd.Checked = true;
            this.checkBox_ShowCmd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ShowCmd.Name = "checkBox_ShowCmd";
            this.checkBox_ShowCmd.UseVisualStyleBackColor = true;
            this.checkBox_ShowCmd.CheckedChanged += new System.EventHandler(this.checkBox_ShowCmd_CheckedChanged);
            // 
            // comboBox_c3dversion
            // 
            resources.ApplyResources(this.comboBox_c3dversion, "comboBox_c3dversion");
            this.comboBox_c3dversion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_c3dversion.FormattingEnabled = true;
            this.comboBox_c3dversion.Name = "comboBox_c3dversion";
            this.comboBox_c3dversion.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_c3dversion_DrawItem);
            // 
            // numericUpDown_Timeout
            // 
            resources.ApplyResources(this.numericUpDown_Timeout, "numericUpDown_Timeout");
            this.numericUpDown_Timeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_Timeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Timeout.Name = "numericUpDown_Timeout";
            this.numericUpDown_Timeout.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // numericUpDown_ProcCount
            // 
            resources.ApplyResources(this.numericUpDown_ProcCount, "numericUpDown_ProcCount");
            this.numericUpDown_ProcCount.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_ProcCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ProcCount.Name = "numericUpDown_ProcCount";
            this.numericUpDown_ProcCount.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // checkBox_MultiProc
            // 
            resources.ApplyResources(this.checkBox_MultiProc, "checkBox_MultiProc");
            this.checkBox_MultiProc.Checked = true;
            this.checkBox_MultiProc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_MultiProc.Name = "checkBox_MultiProc";
            this.checkBox_MultiProc.UseVisualStyleBackColor = true;
            // 
            // checkBox_Timeout
            // 
            resources.ApplyResources(this.checkBox_Timeout, "checkBox_Timeout");
            this.checkBox_Timeout.Checked = true;
            this.checkBox_Timeout.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Timeout.Name = "checkBox_Timeout";
            this.checkBox_Timeout.UseVisualStyleBackColor = true;
            // 
            // label_Minutes
            // 
            resources.ApplyResources(this.label_Minutes, "label_Minutes");
            this.label_Minutes.Name = "label_Minutes";
            // 
            // groupBox_Status
            // 
            resources.ApplyResources(this.groupBox_Status, "groupBox_Status");
            this.groupBox_Status.Controls.Add(this.progressBar_Processes);
            this.groupBox_Status.Controls.Add(this.label_message);
            this.groupBox_Status.Name = "groupBox_Status";
            this.groupBox_Status.TabStop = false;
            // 
            // progressBar_Processes
            // 
            resources.ApplyResources(this.progressBar_Processes, "progressBar_Processes");
            this.progressBar_Processes.Name = "progressBar_Processes";
            // 
            // label_message
            // 
            resources.ApplyResources(this.label_message, "label_message");
            this.label_message.Name = "label_message";
            // 
            // button_Help
            // 
            resources.ApplyResources(this.button_Help, "button_Help");
            this.button_Help.Name = "button_Help";
            this.button_Help.UseVisualStyleBackColor = true;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // groupBox_TargetCivil
            // 
            resources.ApplyResources(this.groupBox_TargetCivil, "groupBox_TargetCivil");
            this.groupBox_TargetCivil.Controls.Add(this.comboBox_c3dversion);
            this.groupBox_TargetCivil.Name = "groupBox_TargetCivil";
            this.groupBox_TargetCivil.TabStop = false;
            // 
            // groupBox_TargetScript
            // 
            resources.ApplyResources(this.groupBox_TargetScript, "groupBox_TargetScript");
            this.groupBox_TargetScript.Controls.Add(this.textBox_ScriptFolder);
            this.groupBox_TargetScript.Controls.Add(this.button_ScriptAddFolder);
            this.groupBox_TargetScript.Controls.Add(this.button_ScriptEdit);
            this.groupBox_TargetScript.Controls.Add(this.comboBox_Script);
            this.groupBox_TargetScript.Controls.Add(this.checkBox_LoadBundles);
            this.groupBox_TargetScript.Name = "groupBox_TargetScript";
            this.groupBox_TargetScript.TabStop = false;
            // 
            // textBox_ScriptFolder
            // 
            resources.ApplyResources(this.textBox_ScriptFolder, "textBox_ScriptFolder");
            this.textBox_ScriptFolder.Name = "textBox_ScriptFolder";
            this.textBox_ScriptFolder.ReadOnly = true;
            // 
            // button_ScriptAddFolder
            // 
            resources.ApplyResources(this.button_ScriptAddFolder, "button_ScriptAddFolder");
            this.button_ScriptAddFolder.Name = "button_ScriptAddFolder";
            this.button_ScriptAddFolder.UseVisualStyleBackColor = true;
            this.button_ScriptAddFolder.Click += new System.EventHandler(this.button_ScriptAddFolder_Click);
            // 
            // button_ScriptEdit
            // 
            resources.ApplyResources(this.button_ScriptEdit, "button_ScriptEdit");
            this.button_ScriptEdit.Name = "button_ScriptEdit";
            this.button_ScriptEdit.UseVisualStyleBackColor = true;
            this.button_ScriptEdit.Click += new System.EventHandler(this.button_ScriptEdit_Click);
            // 
            // comboBox_Script
            // 
            resources.ApplyResources(this.comboBox_Script, "comboBox_Script");
            this.comboBox_Script.DropDownHeight = 107;
            this.comboBox_Script.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Script.FormattingEnabled = true;
            this.comboBox_Script.Name = "comboBox_Script";
            this.comboBox_Script.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_Script_DrawItem);
            // 
            // checkBox_LoadBundles
            // 
            resources.ApplyResources(this.checkBox_LoadBundles, "checkBox_LoadBundles");
            this.checkBox_LoadBundles.Name = "checkBox_LoadBundles";
            this.checkBox_LoadBundles.UseVisualStyleBackColor = true;
            // 
            // groupBox_ProcessSetting
            // 
            resources.ApplyResources(this.groupBox_ProcessSetting, "groupBox_ProcessSetting");
            this.groupBox_ProcessSetting.Controls.Add(this.numericUpDown_ProcCount);
            this.groupBox_ProcessSetting.Controls.Add(this.checkBox_DeleteBak);
            this.groupBox_ProcessSetting.Controls.Add(this.checkBox_ShowCmd);
            this.groupBox_ProcessSetting.Controls.Add(this.numericUpDown_Timeout);
            this.groupBox_ProcessSetting.Controls.Add(this.checkBox_Timeout);
            this.groupBox_ProcessSetting.Controls.Add(this.label_Minutes);
            this.groupBox_ProcessSetting.Controls.Add(this.checkBox_MultiProc);
            this.groupBox_ProcessSetting.Name = "groupBox_ProcessSetting";
            this.groupBox_ProcessSetting.TabStop = false;
            // 
            // checkBox_DeleteBak
            // 
            resources.ApplyResources(this.checkBox_DeleteBak, "checkBox_DeleteBak");
            this.checkBox_DeleteBak.Checked = true;
            this.checkBox_DeleteBak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_DeleteBak.Name = "checkBox_DeleteBak";
            this.checkBox_DeleteBak.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel_Client
            // 
            resources.ApplyResources(this.tableLayoutPanel_Client, "tableLayoutPanel_Client");
            this.tableLayoutPanel_Client.Controls.Add(this.groupBox_TargetScript, 0, 1);
            this.tableLayoutPanel_Client.Controls.Add(this.groupBox_TargetCivil, 0, 0);
            this.tableLayoutPanel_Client.Controls.Add(this.tableLayoutPanel_Button, 0, 5);
            this.tableLayoutPanel_Client.Controls.Add(this.groupBox_Status, 0, 4);
            this.tableLayoutPanel_Client.Controls.Add(this.groupBox_TargetFolder, 0, 2);
            this.tableLayoutPanel_Client.Controls.Add(this.tableLayoutPanel_Constraint, 0, 3);
            this.tableLayoutPanel_Client.Name = "tableLayoutPanel_Client";
            // 
            // tableLayoutPanel_Button
            // 
            resources.ApplyResources(this.tableLayoutPanel_Button, "tableLayoutPanel_Button");
            this.tableLayoutPanel_Button.Controls.Add(this.button_Help, 3, 0);
            this.tableLayoutPanel_Button.Controls.Add(this.button_Start, 0, 0);
            this.tableLayoutPanel_Button.Controls.Add(this.button_Log, 1, 0);
            this.tableLayoutPanel_Button.Controls.Add(this.button_Quit, 2, 0);
            this.tableLayoutPanel_Button.Name = "tableLayoutPanel_Button";
            // 
            // button_Start
            // 
            resources.ApplyResources(this.button_Start, "button_Start");
            this.button_Start.Name = "button_Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_Log
            // 
            resources.ApplyResources(this.button_Log, "button_Log");
            this.button_Log.Name = "button_Log";
            this.button_Log.UseVisualStyleBackColor = true;
            this.button_Log.Click += new System.EventHandler(this.button_Log_Click);
            // 
            // button_Quit
            // 
            resources.ApplyResources(this.button_Quit, "button_Quit");
            this.button_Quit.Name = "button_Quit";
            this.button_Quit.UseVisualStyleBackColor = true;
            this.button_Quit.Click += new System.EventHandler(this.button_Quit_Click);
            // 
            // tableLayoutPanel_Constraint
            // 
            resources.ApplyResources(this.tableLayoutPanel_Constraint, "tableLayoutPanel_Constraint");
            this.tableLayoutPanel_Constraint.Controls.Add(this.groupBox_Skip, 0, 0);
            this.tableLayoutPanel_Constraint.Controls.Add(this.groupBox_ProcessSetting, 1, 0);
            this.tableLayoutPanel_Constraint.Name = "tableLayoutPanel_Constraint";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Client);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox_TargetFolder.ResumeLayout(false);
            this.tableLayoutPanel_TargetFolder.ResumeLayout(false);
            this.groupBox_Include.ResumeLayout(false);
            this.groupBox_Exclude.ResumeLayout(false);
            this.groupBox_Skip.ResumeLayout(false);
            this.groupBox_Skip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Timeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ProcCount)).EndInit();
            this.groupBox_Status.ResumeLayout(false);
            this.groupBox_Status.PerformLayout();
            this.groupBox_TargetCivil.ResumeLayout(false);
            this.groupBox_TargetScript.ResumeLayout(false);
            this.groupBox_TargetScript.PerformLayout();
            this.groupBox_ProcessSetting.ResumeLayout(false);
            this.groupBox_ProcessSetting.PerformLayout();
            this.tableLayoutPanel_Client.ResumeLayout(false);
            this.tableLayoutPanel_Button.ResumeLayout(false);
            this.tableLayoutPanel_Constraint.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox_TargetFolder;
        private System.Windows.Forms.GroupBox groupBox_Skip;
        private System.Windows.Forms.DateTimePicker dateTimePicker_before;
        private System.Windows.Forms.Label label_Minutes;
        private System.Windows.Forms.GroupBox groupBox_Status;
        private System.Windows.Forms.ProgressBar progressBar_Processes;
        private System.Windows.Forms.Label label_message;
        private System.Windows.Forms.CheckBox checkBox_SkipLastSuc;
        private System.Windows.Forms.CheckBox checkBox_SkipBefore;
        private System.Windows.Forms.CheckBox checkBox_ShowCmd;
        private System.Windows.Forms.CheckBox checkBox_Timeout;
        private System.Windows.Forms.CheckBox checkBox_MultiProc;
        private System.Windows.Forms.NumericUpDown numericUpDown_ProcCount;
        private System.Windows.Forms.ComboBox comboBox_c3dversion;
        private System.Windows.Forms.CheckBox checkBox_SkipReadonly;
        private System.Windows.Forms.NumericUpDown numericUpDown_Timeout;
        private System.Windows.Forms.CheckBox checkBox_skipAfter;
        private System.Windows.Forms.DateTimePicker dateTimePicker_after;
        private System.Windows.Forms.GroupBox groupBox_TargetCivil;
        private System.Windows.Forms.GroupBox groupBox_ProcessSetting;
        private System.Windows.Forms.CheckBox checkBox_InComp;
        private System.Windows.Forms.CheckBox checkBox_nonecivil;
        private System.Windows.Forms.CheckBox checkBox_DeleteBak;
        private System.Windows.Forms.CheckBox checkBox_LoadBundles;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox_TargetScript;
        private System.Windows.Forms.Button button_ScriptEdit;
        private System.Windows.Forms.ComboBox comboBox_Script;
        private System.Windows.Forms.Button button_ScriptAddFolder;
        private System.Windows.Forms.TextBox textBox_ScriptFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Client;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Constraint;
        private System.Windows.Forms.GroupBox groupBox_Include;
        private System.Windows.Forms.ListBox listBox_Includes;
        private System.Windows.Forms.Button button_AllDir;
        private System.Windows.Forms.Button button_Remove;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.GroupBox groupBox_Exclude;
        private System.Windows.Forms.ListBox listBox_Exclude;
        private System.Windows.Forms.Button button_RemoveExclude;
        private System.Windows.Forms.Button button_AddExclude;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_TargetFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Button;
        private System.Windows.Forms.Button button_Quit;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Log;
        private System.Windows.Forms.Button button_Help;
    }
}
