/*
 * A dialog that shows an activity's description and a progress bar, and offers a Cancel button
 * that stops the activity through the IActivityRunner passed to the second constructor. That
 * constructor also copies the main form's icon and font so the dialog looks like the main form.
 * The bar starts in marquee style until IsProgressPredictable is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraFen.Purgatory.WinForms {
	public class ActivityProgressForm : DialogBaseForm<IActivityProgressView, ActivityProgressPresenter>, IActivityProgressView {
		private IActivityRunner activityRunner;
		private System.ComponentModel.IContainer components;
		private Button buttonCancel;
		private Label labelActivity;
		private ProgressBar progressBarActivity;

		public ActivityProgressForm() {
			InitializeComponent();
		}

		public ActivityProgressForm(IActivityRunner activityRunner, IDesktopForm mainForm) {
			InitializeComponent();
			this.activityRunner = activityRunner;
			this.Icon = mainForm.Form.Icon;
			this.Font = mainForm.Form.Font;
		}

		/// <summary>
		/// Disabling the button first keeps further clicks from calling Abort again while the
		/// activity winds down.
		/// </summary>
		private void ButtonCancel_Click(object sender, EventArgs e) {
			buttonCancel.Enabled = false;
			activityRunner.Abort();
		}

		public bool SupportsCancellation {
			get {
				return buttonCancel.Visible;
			}
			set {
				buttonCancel.Visible = value;
			}
		}

		public bool IsProgressPredictable {
			get {
				// Both Blocks and Continuous count as predictable; only Marquee does not.
				return !(progressBarActivity.Style == ProgressBarStyle.Marquee);
			}
			set {
				if (value) {
					progressBarActivity.Style = ProgressBarStyle.Blocks;
				}
				else {
					progressBarActivity.Style = ProgressBarStyle.Marquee;
				}
			}
		}

		public void SetActivity(String activity) {
			labelActivity.Text = activity;
		}

		public void SetProgress(double percentage) {
			// The cast truncates, so 42.9 shows as 42, and ProgressBar.Value throws
			// ArgumentOutOfRangeException outside Minimum..Maximum (0..100 by default).
			progressBarActivity.Value = (int) percentage;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.buttonCancel = new Button();
			this.labelActivity = new Label();
			this.progressBarActivity = new ProgressBar();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom;
			this.buttonCancel.Location = new Point(147, 73);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
			// 
			// labelActivity
			// 
			this.labelActivity.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.labelActivity.Location = new Point(12, 13);
			this.labelActivity.Name = "labelActivity";
			this.labelActivity.Size = new Size(344, 34);
			this.labelActivity.TabIndex = 1;
			this.labelActivity.TextAlign = ContentAlignment.TopCenter;
			// 
			// progressBarActivity
			// 
			this.progressBarActivity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.progressBarActivity.Location = new Point(12, 50);
			this.progressBarActivity.Name = "progressBarActivity";
			this.progressBarActivity.Size = new Size(344, 13);
			this.progressBarActivity.Style = ProgressBarStyle.Marquee;
			this.progressBarActivity.TabIndex = 2;
			// 
			// ActivityProgressForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(369, 108);
			this.Controls.Add(this.progressBarActivity);
			this.Controls.Add(this.labelActivity);
			this.Controls.Add(this.buttonCancel);
			this.Cursor = Cursors.AppStarting;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivityProgressForm";
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Activity";
			this.ResumeLayout(false);
		}
	}

}
