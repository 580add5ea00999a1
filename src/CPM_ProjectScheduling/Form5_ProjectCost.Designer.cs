namespace CPM_ProjectScheduling
{
    partial class Form5_ProjectCost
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.Show_Project_Cost_Button = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            this.SuspendLayout();
            // 
            // Show_Project_Cost_Button
            // 
            this.Show_Project_Cost_Button.Location = new System.Drawing.Point(22, 12);
            this.Show_Project_Cost_Button.Name = "Show_Project_Cost_Button";
            this.Show_Project_Cost_Button.Size = new System.Drawing.Size(123, 43);
            this.Show_Project_Cost_Button.TabIndex = 0;
            this.Show_Project_Cost_Button.Text = "Show Cumulative Project Cost";
            this.Show_Project_Cost_Button.UseVisualStyleBackColor = true;
            this.Show_Project_Cost_Button.Click += new System.EventHandler(this.Show_Project_Cost_Button_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chart2);
            this.panel1.Location = new System.Drawing.Point(22, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(867, 320);
            this.panel1.TabIndex = 2;
            // 
            // chart2
            // 
            chartArea1.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart2.Legends.Add(legend1);
            this.chart2.Location = new System.Drawing.Point(18, 12);
            this.chart2.Name = "chart2";
            this.chart2.Size = new System.Drawing.Size(831, 305);
            this.chart2.TabIndex = 2;
            this.chart2.Text = "chart2";
            // 
            // Form5_ProjectCost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 393);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Show_Project_Cost_Button);
            this.Name = "Form5_ProjectCost";
            this.Text = "Project Cost";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button Show_Project_Cost_Button;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
    }
}
