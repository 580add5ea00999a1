namespace CPM_ProjectScheduling
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Project_Data_TextBox = new System.Windows.Forms.TextBox();
            this.Save_Folder_TextBox = new System.Windows.Forms.TextBox();
            this.Activity_Cost_TextBox = new System.Windows.Forms.TextBox();
            this.Money_Unit_TextBox = new System.Windows.Forms.TextBox();
            this.Time_Unit_TextBox = new System.Windows.Forms.TextBox();
            this.Time_Cost_Data_TextBox = new System.Windows.Forms.TextBox();
            this.Indirect_Cost_TextBox = new System.Windows.Forms.TextBox();
            this.Max_Project_Duration_TextBox = new System.Windows.Forms.TextBox();
            this.Population_Size_TextBox = new System.Windows.Forms.TextBox();
            this.Max_Generation_TextBox = new System.Windows.Forms.TextBox();
            this.CPM_Schedule_Button = new System.Windows.Forms.Button();
            this.Project_Cost_Button = new System.Windows.Forms.Button();
            this.Time_Cost_Tradeoff_Button = new System.Windows.Forms.Button();
            this.Resource_Leveling_Button = new System.Windows.Forms.Button();
            this.Result_DataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.Result_DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Project Data File (CSV)";
            // 
            // Project_Data_TextBox
            // 
            this.Project_Data_TextBox.Location = new System.Drawing.Point(180, 12);
            this.Project_Data_TextBox.Name = "Project_Data_TextBox";
            this.Project_Data_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Project_Data_TextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Save Folder";
            // 
            // Save_Folder_TextBox
            // 
            this.Save_Folder_TextBox.Location = new System.Drawing.Point(180, 38);
            this.Save_Folder_TextBox.Name = "Save_Folder_TextBox";
            this.Save_Folder_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Save_Folder_TextBox.TabIndex = 3;
            this.Save_Folder_TextBox.Text = "Results/";
            // 
            // CPM_Schedule_Button
            // 
            this.CPM_Schedule_Button.Location = new System.Drawing.Point(12, 64);
            this.CPM_Schedule_Button.Name = "CPM_Schedule_Button";
            this.CPM_Schedule_Button.Size = new System.Drawing.Size(160, 30);
            this.CPM_Schedule_Button.TabIndex = 4;
            this.CPM_Schedule_Button.Text = "CPM Schedule";
            this.CPM_Schedule_Button.UseVisualStyleBackColor = true;
            this.CPM_Schedule_Button.Click += new System.EventHandler(this.CPM_Schedule_Button_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Activity Cost File (CSV)";
            // 
            // Activity_Cost_TextBox
            // 
            this.Activity_Cost_TextBox.Location = new System.Drawing.Point(180, 106);
            this.Activity_Cost_TextBox.Name = "Activity_Cost_TextBox";
            this.Activity_Cost_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Activity_Cost_TextBox.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Money Unit";
            // 
            // Money_Unit_TextBox
            // 
            this.Money_Unit_TextBox.Location = new System.Drawing.Point(180, 132);
            this.Money_Unit_TextBox.Name = "Money_Unit_TextBox";
            this.Money_Unit_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Money_Unit_TextBox.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Time Unit";
            // 
            // Time_Unit_TextBox
            // 
            this.Time_Unit_TextBox.Location = new System.Drawing.Point(180, 158);
            this.Time_Unit_TextBox.Name = "Time_Unit_TextBox";
            this.Time_Unit_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Time_Unit_TextBox.TabIndex = 10;
            // 
            // Project_Cost_Button
            // 
            this.Project_Cost_Button.Enabled = false;
            this.Project_Cost_Button.Location = new System.Drawing.Point(12, 184);
            this.Project_Cost_Button.Name = "Project_Cost_Button";
            this.Project_Cost_Button.Size = new System.Drawing.Size(160, 30);
            this.Project_Cost_Button.TabIndex = 11;
            this.Project_Cost_Button.Text = "Project Cost";
            this.Project_Cost_Button.UseVisualStyleBackColor = true;
            this.Project_Cost_Button.Click += new System.EventHandler(this.Project_Cost_Button_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 229);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Time-Cost Data File (CSV)";
            // 
            // Time_Cost_Data_TextBox
            // 
            this.Time_Cost_Data_TextBox.Location = new System.Drawing.Point(180, 226);
            this.Time_Cost_Data_TextBox.Name = "Time_Cost_Data_TextBox";
            this.Time_Cost_Data_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Time_Cost_Data_TextBox.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 255);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Indirect Cost per Unit Time";
            // 
            // Indirect_Cost_TextBox
            // 
            this.Indirect_Cost_TextBox.Location = new System.Drawing.Point(180, 252);
            this.Indirect_Cost_TextBox.Name = "Indirect_Cost_TextBox";
            this.Indirect_Cost_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Indirect_Cost_TextBox.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 281);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Maximum Project Duration";
            // 
            // Max_Project_Duration_TextBox
            // 
            this.Max_Project_Duration_TextBox.Location = new System.Drawing.Point(180, 278);
            this.Max_Project_Duration_TextBox.Name = "Max_Project_Duration_TextBox";
            this.Max_Project_Duration_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Max_Project_Duration_TextBox.TabIndex = 17;
            // 
            // Time_Cost_Tradeoff_Button
            // 
            this.Time_Cost_Tradeoff_Button.Location = new System.Drawing.Point(12, 304);
            this.Time_Cost_Tradeoff_Button.Name = "Time_Cost_Tradeoff_Button";
            this.Time_Cost_Tradeoff_Button.Size = new System.Drawing.Size(160, 30);
            this.Time_Cost_Tradeoff_Button.TabIndex = 18;
            this.Time_Cost_Tradeoff_Button.Text = "Time-Cost Trade-off";
            this.Time_Cost_Tradeoff_Button.UseVisualStyleBackColor = true;
            this.Time_Cost_Tradeoff_Button.Click += new System.EventHandler(this.Time_Cost_Tradeoff_Button_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 349);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Population Size";
            // 
            // Population_Size_TextBox
            // 
            this.Population_Size_TextBox.Location = new System.Drawing.Point(180, 346);
            this.Population_Size_TextBox.Name = "Population_Size_TextBox";
            this.Population_Size_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Population_Size_TextBox.TabIndex = 20;
            this.Population_Size_TextBox.Text = "100";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 375);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Maximum Generations";
            // 
            // Max_Generation_TextBox
            // 
            this.Max_Generation_TextBox.Location = new System.Drawing.Point(180, 372);
            this.Max_Generation_TextBox.Name = "Max_Generation_TextBox";
            this.Max_Generation_TextBox.Size = new System.Drawing.Size(220, 20);
            this.Max_Generation_TextBox.TabIndex = 22;
            this.Max_Generation_TextBox.Text = "100";
            // 
            // Resource_Leveling_Button
            // 
            this.Resource_Leveling_Button.Location = new System.Drawing.Point(12, 398);
            this.Resource_Leveling_Button.Name = "Resource_Leveling_Button";
            this.Resource_Leveling_Button.Size = new System.Drawing.Size(160, 30);
            this.Resource_Leveling_Button.TabIndex = 23;
            this.Resource_Leveling_Button.Text = "Resource Leveling";
            this.Resource_Leveling_Button.UseVisualStyleBackColor = true;
            this.Resource_Leveling_Button.Click += new System.EventHandler(this.Resource_Leveling_Button_Click);
            // 
            // Result_DataGridView
            // 
            this.Result_DataGridView.AllowUserToAddRows = false;
            this.Result_DataGridView.AllowUserToDeleteRows = false;
            this.Result_DataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Result_DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Result_DataGridView.Location = new System.Drawing.Point(420, 12);
            this.Result_DataGridView.Name = "Result_DataGridView";
            this.Result_DataGridView.ReadOnly = true;
            this.Result_DataGridView.Size = new System.Drawing.Size(560, 416);
            this.Result_DataGridView.TabIndex = 24;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 440);
            this.Controls.Add(this.Result_DataGridView);
            this.Controls.Add(this.Resource_Leveling_Button);
            this.Controls.Add(this.Max_Generation_TextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.Population_Size_TextBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.Time_Cost_Tradeoff_Button);
            this.Controls.Add(this.Max_Project_Duration_TextBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.Indirect_Cost_TextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.Time_Cost_Data_TextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Project_Cost_Button);
            this.Controls.Add(this.Time_Unit_TextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Money_Unit_TextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Activity_Cost_TextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CPM_Schedule_Button);
            this.Controls.Add(this.Save_Folder_TextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Project_Data_TextBox);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "CPM Project Scheduling";
            ((System.ComponentModel.ISupportInitialize)(this.Result_DataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox Project_Data_TextBox;
        private System.Windows.Forms.TextBox Save_Folder_TextBox;
        private System.Windows.Forms.TextBox Activity_Cost_TextBox;
        private System.Windows.Forms.TextBox Money_Unit_TextBox;
        private System.Windows.Forms.TextBox Time_Unit_TextBox;
        private System.Windows.Forms.TextBox Time_Cost_Data_TextBox;
        private System.Windows.Forms.TextBox Indirect_Cost_TextBox;
        private System.Windows.Forms.TextBox Max_Project_Duration_TextBox;
        private System.Windows.Forms.TextBox Population_Size_TextBox;
        private System.Windows.Forms.TextBox Max_Generation_TextBox;
        private System.Windows.Forms.Button CPM_Schedule_Button;
        private System.Windows.Forms.Button Project_Cost_Button;
        private System.Windows.Forms.Button Time_Cost_Tradeoff_Button;
        private System.Windows.Forms.Button Resource_Leveling_Button;
        private System.Windows.Forms.DataGridView Result_DataGridView;
    }
}
