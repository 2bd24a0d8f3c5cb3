/*
 * A non-modal tool window that takes a translation, a rotation angle and axis, a coordinate system
 * and a local frame origin. It does no transforming itself. Each button only raises a
 * parameterless event, and the subscriber then reads the values through the properties, which
 * parse the text boxes on every read. The owner enables or disables the origin group, Apply and
 * Reset Orientation through the Enable properties. A user close is cancelled and reported as
 * CloseForm, so the subscriber decides what happens to the window.
 */
using System;
using System.Windows.Forms;

namespace Edit
{
	/// <summary>
	/// Position and Orientation window of the Model Explorer: translation, rotation
	/// and local frame origin of the selected sections.
	/// </summary>
	public class PositionAndOrientationForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The events carry no arguments, so handlers must read the current values back from the
		/// properties.
		/// </summary>
		public delegate void PositionAndOrientationFormEvent();

		public event PositionAndOrientationFormEvent ApplyTransformation;
		public event PositionAndOrientationFormEvent ResetOrientation;
		public event PositionAndOrientationFormEvent CloseForm;
		public event PositionAndOrientationFormEvent MoveLocalFrameOrigin;

		public enum CoordSystem
		{
			LocalCS,
			GlobalCS
		}

		public enum Axis
		{
			X,
			Y,
			Z
		}

		public class TranslateValue
		{
			public double x;
			public double y;
			public double z;

			public TranslateValue(double x, double y, double z)
			{
				this.x = x;
				this.y = y;
				this.z = z;
			}

			/// <summary>
			/// Uses exact comparison: 0.0001 in any field is not zero.
			/// </summary>
			public bool IsZero()
			{
				return x == 0.0 && y == 0.0 && z == 0.0;
			}
		}

		public class LocalFrameOriginCoords
		{
			public double x;
			public double y;
			public double z;

			public LocalFrameOriginCoords(double x, double y, double z)
			{
				this.x = x;
				this.y = y;
				this.z = z;
			}
		}

		private System.Windows.Forms.GroupBox gbTranslate;
		private System.Windows.Forms.Label lblTranslateX;
		private System.Windows.Forms.Label lblTranslateY;
		private System.Windows.Forms.Label lblTranslateZ;
		private System.Windows.Forms.TextBox tbTranslateX;
		private System.Windows.Forms.TextBox tbTranslateY;
		private System.Windows.Forms.TextBox tbTranslateZ;
		private System.Windows.Forms.GroupBox gbRotate;
		private System.Windows.Forms.Label lblAngle;
		private System.Windows.Forms.TextBox tbAngle;
		private System.Windows.Forms.RadioButton rbAxisX;
		private System.Windows.Forms.RadioButton rbAxisY;
		private System.Windows.Forms.RadioButton rbAxisZ;
		private System.Windows.Forms.GroupBox gbCoordSystem;
		private System.Windows.Forms.RadioButton rbLocalCS;
		private System.Windows.Forms.RadioButton rbGlobalCS;
		private System.Windows.Forms.GroupBox gbLocalFrameOrigin;
		private System.Windows.Forms.Label lblOriginX;
		private System.Windows.Forms.Label lblOriginY;
		private System.Windows.Forms.Label lblOriginZ;
		private System.Windows.Forms.TextBox tbOriginX;
		private System.Windows.Forms.TextBox tbOriginY;
		private System.Windows.Forms.TextBox tbOriginZ;
		private System.Windows.Forms.Button btnMoveOrigin;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnResetOrientation;
		private System.Windows.Forms.Button btnClose;

		public PositionAndOrientationForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disabling the group box also disables its text boxes and the Move Origin button.
		/// </summary>
		public bool EnableLocalFrameOrigin
		{
			get { return gbLocalFrameOrigin.Enabled; }
			set { gbLocalFrameOrigin.Enabled = value; }
		}

		public bool EnableApplyButton
		{
			get { return btnApply.Enabled; }
			set { btnApply.Enabled = value; }
		}

		public bool EnableResetOrientationButton
		{
			get { return btnResetOrientation.Enabled; }
			set { btnResetOrientation.Enabled = value; }
		}

		public TranslateValue TranslateBy
		{
			// Returns a new instance on each read, built from what the fields hold at that moment.
			// An unparsable field gives 0.
			get { return new TranslateValue(Number(tbTranslateX), Number(tbTranslateY), Number(tbTranslateZ)); }
		}

		public CoordSystem TransformCoordSystem
		{
			// Gives Global whenever Local is not checked; Global is checked at start.
			get { return rbLocalCS.Checked ? CoordSystem.LocalCS : CoordSystem.GlobalCS; }
		}

		/// <summary>
		/// Rotation angle in degrees
		/// </summary>
		public double RotateBy
		{
			get { return Number(tbAngle); }
		}

		public Axis TransformationAxis
		{
			get
			{
				if (rbAxisX.Checked)
				{
					return Axis.X;
				}
				// Z whenever neither X nor Y is checked; X is checked at start.
				return rbAxisY.Checked ? Axis.Y : Axis.Z;
			}
		}

		public LocalFrameOriginCoords LocalFrameOrigin
		{
			get { return new LocalFrameOriginCoords(Number(tbOriginX), Number(tbOriginY), Number(tbOriginZ)); }
		}

		/// <summary>
		/// The "0.###" format rounds to three decimals, so 1.23456 shows as "1.235" and 2.0 as "2".
		/// LocalFrameOrigin then reads back the rounded value.
		/// </summary>
		public void SetLocalFrameOrigin(double x, double y, double z)
		{
			tbOriginX.Text = x.ToString("0.###");
			tbOriginY.Text = y.ToString("0.###");
			tbOriginZ.Text = z.ToString("0.###");
		}

		/// <summary>
		/// The number typed in a field; 0 when it holds none
		/// </summary>
		private static double Number(System.Windows.Forms.TextBox aBox)
		{
			double value;
			return double.TryParse(aBox.Text, out value) ? value : 0.0;
		}

		/// <summary>
		/// Does nothing when no handler is subscribed.
		/// </summary>
		private static void Raise(PositionAndOrientationFormEvent formEvent)
		{
			if (formEvent != null)
			{
				formEvent();
			}
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			Raise(ApplyTransformation);
		}

		private void btnResetOrientation_Click(object sender, EventArgs e)
		{
			Raise(ResetOrientation);
		}

		private void btnMoveOrigin_Click(object sender, EventArgs e)
		{
			Raise(MoveLocalFrameOrigin);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Raise(CloseForm);
		}

		/// <summary>
		/// Only closes with reason UserClosing are cancelled; closes for any other reason go ahead.
		/// </summary>
		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// the explorer keeps this window: closing it only hides it
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Raise(CloseForm);
			}
		}

		private static void InitCoordinate(System.Windows.Forms.TextBox aBox, int x, int y, int tabIndex)
		{
			aBox.Text = "0";
			aBox.Location = new System.Drawing.Point(x, y);
			aBox.Size = new System.Drawing.Size(80, 20);
			aBox.TabIndex = tabIndex;
		}

		private static void InitLabel(System.Windows.Forms.Label aLabel, string text, int x, int y)
		{
			aLabel.AutoSize = true;
			aLabel.Location = new System.Drawing.Point(x, y);
			aLabel.Text = text;
		}

		/// <summary>
		/// The four group boxes stack 58 px apart (y 8, 66, 124, 182). Tab indexes inside each
		/// group count from 0. With StartPosition Manual, the owner sets the location.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbTranslate = new System.Windows.Forms.GroupBox();
			this.lblTranslateX = new System.Windows.Forms.Label();
			this.lblTranslateY = new System.Windows.Forms.Label();
			this.lblTranslateZ = new System.Windows.Forms.Label();
			this.tbTranslateX = new System.Windows.Forms.TextBox();
			this.tbTranslateY = new System.Windows.Forms.TextBox();
			this.tbTranslateZ = new System.Windows.Forms.TextBox();
			this.gbRotate = new System.Windows.Forms.GroupBox();
			this.lblAngle = new System.Windows.Forms.Label();
			this.tbAngle = new System.Windows.Forms.TextBox();
			this.rbAxisX = new System.Windows.Forms.RadioButton();
			this.rbAxisY = new System.Windows.Forms.RadioButton();
			this.rbAxisZ = new System.Windows.Forms.RadioButton();
			this.gbCoordSystem = new System.Windows.Forms.GroupBox();
			this.rbLocalCS = new System.Windows.Forms.RadioButton();
			this.rbGlobalCS = new System.Windows.Forms.RadioButton();
			this.gbLocalFrameOrigin = new System.Windows.Forms.GroupBox();
			this.lblOriginX = new System.Windows.Forms.Label();
			this.lblOriginY = new System.Windows.Forms.Label();
			this.lblOriginZ = new System.Windows.Forms.Label();
			this.tbOriginX = new System.Windows.Forms.TextBox();
			this.tbOriginY = new System.Windows.Forms.TextBox();
			this.tbOriginZ = new System.Windows.Forms.TextBox();
			this.btnMoveOrigin = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnResetOrientation = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.gbTranslate.SuspendLayout();
			this.gbRotate.SuspendLayout();
			this.gbCoordSystem.SuspendLayout();
			this.gbLocalFrameOrigin.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbTranslate
			// 
			InitLabel(this.lblTranslateX, "X", 10, 24);
			InitLabel(this.lblTranslateY, "Y", 110, 24);
			InitLabel(this.lblTranslateZ, "Z", 210, 24);
			InitCoordinate(this.tbTranslateX, 25, 20, 0);
			InitCoordinate(this.tbTranslateY, 125, 20, 1);
			InitCoordinate(this.tbTranslateZ, 225, 20, 2);
			this.gbTranslate.Controls.Add(this.lblTranslateX);
			this.gbTranslate.Controls.Add(this.tbTranslateX);
			this.gbTranslate.Controls.Add(this.lblTranslateY);
			this.gbTranslate.Controls.Add(this.tbTranslateY);
			this.gbTranslate.Controls.Add(this.lblTranslateZ);
			this.gbTranslate.Controls.Add(this.tbTranslateZ);
			this.gbTranslate.Location = new System.Drawing.Point(8, 8);
			this.gbTranslate.Name = "gbTranslate";
			this.gbTranslate.Size = new System.Drawing.Size(316, 52);
			this.gbTranslate.TabIndex = 0;
			this.gbTranslate.TabStop = false;
			this.gbTranslate.Text = "Translate By";
			// 
			// gbRotate
			// 
			InitLabel(this.lblAngle, "Angle (deg)", 10, 24);
			InitCoordinate(this.tbAngle, 85, 20, 0);
			this.rbAxisX.Size = new System.Drawing.Size(40, 20);
			this.rbAxisX.Checked = true;
			this.rbAxisX.Location = new System.Drawing.Point(175, 22);
			this.rbAxisX.Name = "rbAxisX";
			this.rbAxisX.TabIndex = 1;
			this.rbAxisX.Text = "X";
			this.rbAxisY.Size = new System.Drawing.Size(40, 20);
			this.rbAxisY.Location = new System.Drawing.Point(220, 22);
			this.rbAxisY.Name = "rbAxisY";
			this.rbAxisY.TabIndex = 2;
			this.rbAxisY.Text = "Y";
			this.rbAxisZ.Size = new System.Drawing.Size(40, 20);
			this.rbAxisZ.Location = new System.Drawing.Point(265, 22);
			this.rbAxisZ.Name = "rbAxisZ";
			this.rbAxisZ.TabIndex = 3;
			this.rbAxisZ.Text = "Z";
			this.gbRotate.Controls.Add(this.lblAngle);
			this.gbRotate.Controls.Add(this.tbAngle);
			this.gbRotate.Controls.Add(this.rbAxisX);
			this.gbRotate.Controls.Add(this.rbAxisY);
			this.gbRotate.Controls.Add(this.rbAxisZ);
			this.gbRotate.Location = new System.Drawing.Point(8, 66);
			this.gbRotate.Name = "gbRotate";
			this.gbRotate.Size = new System.Drawing.Size(316, 52);
			this.gbRotate.TabIndex = 1;
			this.gbRotate.TabStop = false;
			this.gbRotate.Text = "Rotate By";
			// 
			// gbCoordSystem
			// 
			this.rbLocalCS.AutoSize = true;
			this.rbLocalCS.Location = new System.Drawing.Point(10, 22);
			this.rbLocalCS.Name = "rbLocalCS";
			this.rbLocalCS.TabIndex = 0;
			this.rbLocalCS.Text = "Local";
			this.rbGlobalCS.AutoSize = true;
			this.rbGlobalCS.Checked = true;
			this.rbGlobalCS.Location = new System.Drawing.Point(120, 22);
			this.rbGlobalCS.Name = "rbGlobalCS";
			this.rbGlobalCS.TabIndex = 1;
			this.rbGlobalCS.Text = "Global";
			this.gbCoordSystem.Controls.Add(this.rbLocalCS);
			this.gbCoordSystem.Controls.Add(this.rbGlobalCS);
			this.gbCoordSystem.Location = new System.Drawing.Point(8, 124);
			this.gbCoordSystem.Name = "gbCoordSystem";
			this.gbCoordSystem.Size = new System.Drawing.Size(316, 52);
			this.gbCoordSystem.TabIndex = 2;
			this.gbCoordSystem.TabStop = false;
			this.gbCoordSystem.Text = "Coordinate System";
			// 
			// gbLocalFrameOrigin
			// 
			InitLabel(this.lblOriginX, "X", 10, 24);
			InitLabel(this.lblOriginY, "Y", 110, 24);
			InitLabel(this.lblOriginZ, "Z", 210, 24);
			InitCoordinate(this.tbOriginX, 25, 20, 0);
			InitCoordinate(this.tbOriginY, 125, 20, 1);
			InitCoordinate(this.tbOriginZ, 225, 20, 2);
			this.btnMoveOrigin.Location = new System.Drawing.Point(215, 48);
			this.btnMoveOrigin.Name = "btnMoveOrigin";
			this.btnMoveOrigin.Size = new System.Drawing.Size(90, 24);
			this.btnMoveOrigin.TabIndex = 3;
			this.btnMoveOrigin.Text = "Move Origin";
			this.btnMoveOrigin.UseVisualStyleBackColor = true;
			this.btnMoveOrigin.Click += new System.EventHandler(this.btnMoveOrigin_Click);
			this.gbLocalFrameOrigin.Controls.Add(this.lblOriginX);
			this.gbLocalFrameOrigin.Controls.Add(this.tbOriginX);
			this.gbLocalFrameOrigin.Controls.Add(this.lblOriginY);
			this.gbLocalFrameOrigin.Controls.Add(this.tbOriginY);
			this.gbLocalFrameOrigin.Controls.Add(this.lblOriginZ);
			this.gbLocalFrameOrigin.Controls.Add(this.tbOriginZ);
			this.gbLocalFrameOrigin.Controls.Add(this.btnMoveOrigin);
			this.gbLocalFrameOrigin.Location = new System.Drawing.Point(8, 182);
			this.gbLocalFrameOrigin.Name = "gbLocalFrameOrigin";
			this.gbLocalFrameOrigin.Size = new System.Drawing.Size(316, 80);
			this.gbLocalFrameOrigin.TabIndex = 3;
			this.gbLocalFrameOrigin.TabStop = false;
			this.gbLocalFrameOrigin.Text = "Local Frame Origin";
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(8, 272);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(80, 28);
			this.btnApply.TabIndex = 4;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnResetOrientation
			// 
			this.btnResetOrientation.Location = new System.Drawing.Point(96, 272);
			this.btnResetOrientation.Name = "btnResetOrientation";
			this.btnResetOrientation.Size = new System.Drawing.Size(124, 28);
			this.btnResetOrientation.TabIndex = 5;
			this.btnResetOrientation.Text = "Reset Orientation";
			this.btnResetOrientation.UseVisualStyleBackColor = true;
			this.btnResetOrientation.Click += new System.EventHandler(this.btnResetOrientation_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(244, 272);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 28);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// PositionAndOrientationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(332, 308);
			this.Controls.Add(this.gbTranslate);
			this.Controls.Add(this.gbRotate);
			this.Controls.Add(this.gbCoordSystem);
			this.Controls.Add(this.gbLocalFrameOrigin);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnResetOrientation);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PositionAndOrientationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Position and Orientation";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.gbTranslate.ResumeLayout(false);
			this.gbTranslate.PerformLayout();
			this.gbRotate.ResumeLayout(false);
			this.gbRotate.PerformLayout();
			this.gbCoordSystem.ResumeLayout(false);
			this.gbCoordSystem.PerformLayout();
			this.gbLocalFrameOrigin.ResumeLayout(false);
			this.gbLocalFrameOrigin.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
