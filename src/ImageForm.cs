using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Never shown: holds the status images (red X, check box, question mark) in its resources,
	/// which MainForm reads through a ResourceManager for this type.
	/// </summary>
	public class ImageForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbRedX;
		private System.Windows.Forms.PictureBox pbCheckBox;
		private System.Windows.Forms.PictureBox pbQuestionMark;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImageForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageForm));
			this.pbRedX = new System.Windows.Forms.PictureBox();
			this.pbCheckBox = new System.Windows.Forms.PictureBox();
			this.pbQuestionMark = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pbRedX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbQuestionMark)).BeginInit();
			this.SuspendLayout();
			// 
			// pbRedX
			// 
			this.pbRedX.Image = ((System.Drawing.Image)(resources.GetObject("pbRedX.Image")));
			this.pbRedX.Location = new System.Drawing.Point(16, 16);
			this.pbRedX.Name = "pbRedX";
			this.pbRedX.Size = new System.Drawing.Size(16, 16);
			this.pbRedX.TabIndex = 0;
			this.pbRedX.TabStop = false;
			// 
			// pbCheckBox
			// 
			this.pbCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("pbCheckBox.Image")));
			this.pbCheckBox.Location = new System.Drawing.Point(48, 16);
			this.pbCheckBox.Name = "pbCheckBox";
			this.pbCheckBox.Size = new System.Drawing.Size(16, 16);
			this.pbCheckBox.TabIndex = 1;
			this.pbCheckBox.TabStop = false;
			// 
			// pbQuestionMark
			// 
			this.pbQuestionMark.Image = ((System.Drawing.Image)(resources.GetObject("pbQuestionMark.Image")));
			this.pbQuestionMark.Location = new System.Drawing.Point(80, 16);
			this.pbQuestionMark.Name = "pbQuestionMark";
			this.pbQuestionMark.Size = new System.Drawing.Size(16, 16);
			this.pbQuestionMark.TabIndex = 2;
			this.pbQuestionMark.TabStop = false;
			// 
			// ImageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(112, 48);
			this.Controls.Add(this.pbQuestionMark);
			this.Controls.Add(this.pbCheckBox);
			this.Controls.Add(this.pbRedX);
			this.Name = "ImageForm";
			this.Text = "ImageForm";
			((System.ComponentModel.ISupportInitialize)(this.pbRedX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbQuestionMark)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Hands out one instance of each resource, so that MainForm can tell which status image a
	/// PictureBox shows by comparing references.
	/// </summary>
	internal class ImageResourceManager : ResourceManager
	{
		private readonly Hashtable objects = new Hashtable();

		public ImageResourceManager(Type type) : base(type)
		{
		}

		public override object GetObject(string name)
		{
			lock (objects)
			{
				if (!objects.ContainsKey(name))
					objects[name] = base.GetObject(name);
				return objects[name];
			}
		}
	}
}
