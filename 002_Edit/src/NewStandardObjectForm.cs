using System;
using System.Windows.Forms;
using GeomProxy;

namespace Edit
{
	/// <summary>
	/// New Object dialog: builds one standard object in the model.
	/// </summary>
	public class NewStandardObjectForm : System.Windows.Forms.Form
	{
		private enum ShapeKind
		{
			Cylinder,
			Cone,
			Disk,
			Sphere,
			Box,
			Torus,
			Circle,
			Ellipse
		}

		// the size fields' labels for each kind; the kinds up to Torus are built with B-splines or as a mesh
		private static readonly string[][] SizeLabels = new string[][]
		{
			new string[] { "Radius", "Height" },
			new string[] { "Base radius", "Height" },
			new string[] { "Inner radius", "Outer radius" },
			new string[] { "Radius" },
			new string[] { "Width", "Height", "Length" },
			new string[] { "Radius", "Tube radius" },
			new string[] { "Radius" },
			new string[] { "Big radius", "Small radius" }
		};

		ModelNet m_model;

		private System.Windows.Forms.Label lblKind;
		private System.Windows.Forms.ComboBox cbKind;
		private System.Windows.Forms.Label[] lblSizes;
		private System.Windows.Forms.NumericUpDown[] nudSizes;
		private System.Windows.Forms.Label lblResolution;
		private System.Windows.Forms.NumericUpDown nudResolution;
		private System.Windows.Forms.CheckBox cbBSplines;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lblOrigin;
		private System.Windows.Forms.NumericUpDown[] nudOrigin;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public NewStandardObjectForm(ModelNet model)
		{
			m_model = model;
			InitializeComponent();
			cbKind.SelectedIndex = (int)ShapeKind.Box;
		}

		private bool IsDualMode()
		{
			return cbKind.SelectedIndex <= (int)ShapeKind.Torus;
		}

		private double SizeValue(int i)
		{
			return (double)nudSizes[i].Value;
		}

		private void cbKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			string[] labels = SizeLabels[cbKind.SelectedIndex];
			for (int i = 0; i < nudSizes.Length; i++)
			{
				lblSizes[i].Visible = i < labels.Length;
				nudSizes[i].Visible = i < labels.Length;
				lblSizes[i].Text = i < labels.Length ? labels[i] : "";
			}
			nudResolution.Enabled = IsDualMode();
			cbBSplines.Enabled = IsDualMode();
			lblError.Text = "";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			using (StdShapeBuilderManaged builder = new StdShapeBuilderManaged(m_model, cbBSplines.Checked))
			{
				builder.SetObjectName(tbName.Text);
				builder.SetSectionLocalFrameOrigin(new Point3d((double)nudOrigin[0].Value, (double)nudOrigin[1].Value, (double)nudOrigin[2].Value));
				int resolution = (int)nudResolution.Value;
				try
				{
					switch ((ShapeKind)cbKind.SelectedIndex)
					{
					case ShapeKind.Cylinder:
						builder.BuildCylinder(SizeValue(0), SizeValue(1), resolution);
						break;
					case ShapeKind.Cone:
						builder.BuildCone(SizeValue(0), SizeValue(1), resolution);
						break;
					case ShapeKind.Disk:
						builder.BuildDisk(SizeValue(0), SizeValue(1), resolution);
						break;
					case ShapeKind.Sphere:
						builder.BuildSphere(SizeValue(0), resolution);
						break;
					case ShapeKind.Box:
						builder.BuildBox(SizeValue(0), SizeValue(1), SizeValue(2), resolution);
						break;
					case ShapeKind.Torus:
						builder.BuildTorus(SizeValue(0), SizeValue(1), resolution);
						break;
					case ShapeKind.Circle:
						builder.BuildCircle(SizeValue(0));
						break;
					case ShapeKind.Ellipse:
						builder.BuildEllipse(SizeValue(0), SizeValue(1));
						break;
					}
				}
				catch (CheckParamsException ex)
				{
					// the dialog stays open with what was typed
					lblError.Text = ex.Message;
					return;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private static System.Windows.Forms.NumericUpDown NewNumberBox(decimal value, int decimalPlaces, int x, int y, int tabIndex)
		{
			System.Windows.Forms.NumericUpDown aBox = new System.Windows.Forms.NumericUpDown();
			aBox.DecimalPlaces = decimalPlaces;
			aBox.Minimum = -1000000;
			aBox.Maximum = 1000000;
			aBox.Value = value;
			aBox.Location = new System.Drawing.Point(x, y);
			aBox.Size = new System.Drawing.Size(70, 20);
			aBox.TabIndex = tabIndex;
			aBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			return aBox;
		}

		private static System.Windows.Forms.Label NewLabel(string text, int x, int y)
		{
			System.Windows.Forms.Label aLabel = new System.Windows.Forms.Label();
			aLabel.AutoSize = true;
			aLabel.Location = new System.Drawing.Point(x, y);
			aLabel.Text = text;
			return aLabel;
		}

		private void InitializeComponent()
		{
			this.lblKind = NewLabel("Kind:", 12, 15);
			this.cbKind = new System.Windows.Forms.ComboBox();
			this.lblSizes = new System.Windows.Forms.Label[3];
			this.nudSizes = new System.Windows.Forms.NumericUpDown[3];
			for (int i = 0; i < 3; i++)
			{
				this.lblSizes[i] = NewLabel("", 12, 47 + 28 * i);
				this.nudSizes[i] = NewNumberBox(1, 3, 110, 45 + 28 * i, 1 + i);
			}
			this.lblResolution = NewLabel("Resolution:", 12, 131);
			this.nudResolution = NewNumberBox(16, 0, 110, 129, 4);
			this.cbBSplines = new System.Windows.Forms.CheckBox();
			this.lblName = NewLabel("Name:", 12, 187);
			this.tbName = new System.Windows.Forms.TextBox();
			this.lblOrigin = NewLabel("Origin X, Y, Z:", 12, 215);
			this.nudOrigin = new System.Windows.Forms.NumericUpDown[3];
			for (int i = 0; i < 3; i++)
			{
				this.nudOrigin[i] = NewNumberBox(0, 3, 110 + 76 * i, 213, 7 + i);
			}
			this.lblError = NewLabel("", 12, 245);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cbKind
			// 
			this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKind.Items.AddRange(Enum.GetNames(typeof(ShapeKind)));
			this.cbKind.Location = new System.Drawing.Point(110, 12);
			this.cbKind.Name = "cbKind";
			this.cbKind.Size = new System.Drawing.Size(146, 21);
			this.cbKind.TabIndex = 0;
			this.cbKind.SelectedIndexChanged += new System.EventHandler(this.cbKind_SelectedIndexChanged);
			// 
			// cbBSplines
			// 
			this.cbBSplines.AutoSize = true;
			this.cbBSplines.Location = new System.Drawing.Point(110, 157);
			this.cbBSplines.Name = "cbBSplines";
			this.cbBSplines.TabIndex = 5;
			this.cbBSplines.Text = "B-splines (else a mesh)";
			this.cbBSplines.UseVisualStyleBackColor = true;
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(110, 184);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(146, 20);
			this.tbName.TabIndex = 6;
			// 
			// lblError
			// 
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Name = "lblError";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(186, 270);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 26);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(267, 270);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 26);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// NewStandardObjectForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(350, 306);
			this.Controls.Add(this.lblKind);
			this.Controls.Add(this.cbKind);
			this.Controls.AddRange(this.lblSizes);
			this.Controls.AddRange(this.nudSizes);
			this.Controls.Add(this.lblResolution);
			this.Controls.Add(this.nudResolution);
			this.Controls.Add(this.cbBSplines);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.lblOrigin);
			this.Controls.AddRange(this.nudOrigin);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewStandardObjectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Object";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
