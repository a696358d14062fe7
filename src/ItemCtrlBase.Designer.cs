namespace NCharts
{
    partial class ItemCtrlBase
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "ItemCtrlBase";
            this.Size = new System.Drawing.Size(200, 36);
            this.MinimumSize = new System.Drawing.Size(20, 3);
            this.ResumeLayout(false);
        }
    }
}
