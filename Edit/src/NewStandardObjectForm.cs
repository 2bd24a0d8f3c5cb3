/*
 * Builds one standard shape in the model given to the constructor. Choosing a kind relabels the
 * three size fields and shows only as many as that kind needs. It also enables the resolution
 * field and the B-spline box only for kinds up to Torus. OK creates a StdShapeBuilderManaged over
 * the model, sets the name and origin, and calls the build method for the kind. A
 * CheckParamsException from the build shows its message and keeps the dialog open; otherwise the
 * dialog closes with OK. A field that does not parse counts as 0.
 */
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
		/// <summary>
		/// The declaration order has to match the combo box items (filled from Enum.GetNames) and
		/// the rows of SizeLabels, because both are indexed by SelectedIndex. IsDualMode also
		/// relies on the kinds up to Torus coming first.
		/// </summary>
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
		private System.Windows.Forms.TextBox[] tbSizes;
		private System.Windows.Forms.Label lblResolution;
		private System.Windows.Forms.TextBox tbResolution;
		private System.Windows.Forms.CheckBox cbBSplines;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lblOrigin;
		private System.Windows.Forms.TextBox[] tbOrigin;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public NewStandardObjectForm(ModelNet model)
		{
			m_model = model;
			InitializeComponent();
			// Setting the index raises SelectedIndexChanged, which is wired in
			// InitializeComponent, so the Box labels and all three size fields are set up before
			// the dialog is shown.
			cbKind.SelectedIndex = (int)ShapeKind.Box;
		}

		private bool IsDualMode()
		{
			// Sphere (3) gives true because 3 is at most Torus (5); Circle (6) gives false.
			return cbKind.SelectedIndex <= (int)ShapeKind.Torus;
		}

		/// <summary>
		/// The number typed in a field; 0 when it holds none, which the checks refuse where it matters
		/// </summary>
		private static double Number(System.Windows.Forms.TextBox aBox)
		{
			double value;
			// Parses with the current culture, so "abc" or an empty field gives 0.0.
			return double.TryParse(aBox.Text, out value) ? value : 0.0;
		}

		private void cbKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			// For Sphere the row holds one label, so field 0 shows "Radius" and fields 1 and 2 are
			// hidden but keep their text.
			string[] labels = SizeLabels[cbKind.SelectedIndex];
			for (int i = 0; i < tbSizes.Length; i++)
			{
				lblSizes[i].Visible = i < labels.Length;
				tbSizes[i].Visible = i < labels.Length;
				lblSizes[i].Text = i < labels.Length ? labels[i] : "";
			}
			tbResolution.Enabled = IsDualMode();
			cbBSplines.Enabled = IsDualMode();
			lblError.Text = "";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The using block disposes the builder on both paths, including the early return from
			// the catch.
			using (StdShapeBuilderManaged builder = new StdShapeBuilderManaged(m_model, cbBSplines.Checked))
			{
				builder.SetObjectName(tbName.Text);
				builder.SetSectionLocalFrameOrigin(new Point3d(Number(tbOrigin[0]), Number(tbOrigin[1]), Number(tbOrigin[2])));
				int resolution;
				// An unparsable resolution leaves 0. Circle and Ellipse do not take it.
				int.TryParse(tbResolution.Text, out resolution);
				try
				{
					switch ((ShapeKind)cbKind.SelectedIndex)
					{
					case ShapeKind.Cylinder:
						builder.BuildCylinder(Number(tbSizes[0]), Number(tbSizes[1]), resolution);
						break;
					case ShapeKind.Cone:
						builder.BuildCone(Number(tbSizes[0]), Number(tbSizes[1]), resolution);
						break;
					case ShapeKind.Disk:
						builder.BuildDisk(Number(tbSizes[0]), Number(tbSizes[1]), resolution);
						break;
					case ShapeKind.Sphere:
						builder.BuildSphere(Number(tbSizes[0]), resolution);
						break;
					case ShapeKind.Box:
						builder.BuildBox(Number(tbSizes[0]), Number(tbSizes[1]), Number(tbSizes[2]), resolution);
						break;
					case ShapeKind.Torus:
						builder.BuildTorus(Number(tbSizes[0]), Number(tbSizes[1]), resolution);
						break;
					case ShapeKind.Circle:
						builder.BuildCircle(Number(tbSizes[0]));
						break;
					case ShapeKind.Ellipse:
						builder.BuildEllipse(Number(tbSizes[0]), Number(tbSizes[1]));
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
			// Reached only when the build threw no CheckParamsException.
			DialogResult = DialogResult.OK;
			Close();
		}

		private static System.Windows.Forms.TextBox NewNumberBox(string text, int x, int y, int tabIndex)
		{
			System.Windows.Forms.TextBox aBox = new System.Windows.Forms.TextBox();
			aBox.Text = text;
			aBox.Location = new System.Drawing.Point(x, y);
			aBox.Size = new System.Drawing.Size(90, 20);
			aBox.TabIndex = tabIndex;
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

		/// <summary>
		/// Tab order runs kind 0, sizes 1–3, resolution 4, B-splines 5, name 6, origin 7–9, OK 10,
		/// Cancel 11. AcceptButton lets Enter run btnOK_Click. Cancel closes the dialog through its
		/// DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblKind = NewLabel("Kind:", 12, 15);
			this.cbKind = new System.Windows.Forms.ComboBox();
			this.lblSizes = new System.Windows.Forms.Label[3];
			this.tbSizes = new System.Windows.Forms.TextBox[3];
			for (int i = 0; i < 3; i++)
			{
				this.lblSizes[i] = NewLabel("", 12, 47 + 28 * i);
				this.tbSizes[i] = NewNumberBox("1", 110, 45 + 28 * i, 1 + i);
			}
			this.lblResolution = NewLabel("Resolution:", 12, 131);
			this.tbResolution = NewNumberBox("16", 110, 129, 4);
			this.cbBSplines = new System.Windows.Forms.CheckBox();
			this.lblName = NewLabel("Name:", 12, 187);
			this.tbName = new System.Windows.Forms.TextBox();
			this.lblOrigin = NewLabel("Origin X, Y, Z:", 12, 215);
			this.tbOrigin = new System.Windows.Forms.TextBox[3];
			for (int i = 0; i < 3; i++)
			{
				this.tbOrigin[i] = NewNumberBox("0", 110 + 96 * i, 213, 7 + i);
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
			this.btnOK.Location = new System.Drawing.Point(246, 270);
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
			this.btnCancel.Location = new System.Drawing.Point(327, 270);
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
			this.ClientSize = new System.Drawing.Size(410, 306);
			this.Controls.Add(this.lblKind);
			this.Controls.Add(this.cbKind);
			this.Controls.AddRange(this.lblSizes);
			this.Controls.AddRange(this.tbSizes);
			this.Controls.Add(this.lblResolution);
			this.Controls.Add(this.tbResolution);
			this.Controls.Add(this.cbBSplines);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.lblOrigin);
			this.Controls.AddRange(this.tbOrigin);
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
