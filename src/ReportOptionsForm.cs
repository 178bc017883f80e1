/*
 * A fixed-size dialog with seven drop-down lists: five hold every PictureDirectoryField value, one
 * holds the ListDirectoryPhoneType values and one the ListDirectoryAddressType values. The caller
 * first assigns Options to select the stored choices, shows the form, and after OK reads Options
 * back. The getter builds a fresh ReportOptions from the seven current selections. The list items
 * are the boxed enum values themselves, so selecting and reading are plain casts with no lookup
 * table.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace MugShots
{
    /// <summary>
    /// Lets the user choose the five picture directory fields and the list directory's phone and
    /// address columns.
    /// </summary>
    public class ReportOptionsForm : Form
    {
        private IContainer components;

        private GroupBox pictureDirectoryGroupBox;
        private Label field1Label;
        private ComboBox field1ComboBox;
        private Label field2Label;
        private ComboBox field2ComboBox;
        private Label field3Label;
        private ComboBox field3ComboBox;
        private Label field4Label;
        private ComboBox field4ComboBox;
        private Label field5Label;
        private ComboBox field5ComboBox;
        private GroupBox listDirectoryGroupBox;
        private Label phoneLabel;
        private ComboBox phoneComboBox;
        private Label addressLabel;
        private ComboBox addressComboBox;
        private Button okButton;
        private Button cnclButton;

        /// <summary>
        /// Form's base Dispose releases the child controls through the Controls collection; only
        /// the components container is handled here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every combo box uses DropDownList, so the user can only pick a listed value and never
        /// type one. With ControlBox off, the dialog closes through OK or Cancel; Enter and Escape
        /// reach them through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureDirectoryGroupBox = new System.Windows.Forms.GroupBox();
            this.field1Label = new System.Windows.Forms.Label();
            this.field1ComboBox = new System.Windows.Forms.ComboBox();
            this.field2Label = new System.Windows.Forms.Label();
            this.field2ComboBox = new System.Windows.Forms.ComboBox();
            this.field3Label = new System.Windows.Forms.Label();
            this.field3ComboBox = new System.Windows.Forms.ComboBox();
            this.field4Label = new System.Windows.Forms.Label();
            this.field4ComboBox = new System.Windows.Forms.ComboBox();
            this.field5Label = new System.Windows.Forms.Label();
            this.field5ComboBox = new System.Windows.Forms.ComboBox();
            this.listDirectoryGroupBox = new System.Windows.Forms.GroupBox();
            this.phoneLabel = new System.Windows.Forms.Label();
            this.phoneComboBox = new System.Windows.Forms.ComboBox();
            this.addressLabel = new System.Windows.Forms.Label();
            this.addressComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cnclButton = new System.Windows.Forms.Button();
            this.pictureDirectoryGroupBox.SuspendLayout();
            this.listDirectoryGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureDirectoryGroupBox
            // 
            this.pictureDirectoryGroupBox.Controls.Add(this.field1Label);
            this.pictureDirectoryGroupBox.Controls.Add(this.field1ComboBox);
            this.pictureDirectoryGroupBox.Controls.Add(this.field2Label);
            this.pictureDirectoryGroupBox.Controls.Add(this.field2ComboBox);
            this.pictureDirectoryGroupBox.Controls.Add(this.field3Label);
            this.pictureDirectoryGroupBox.Controls.Add(this.field3ComboBox);
            this.pictureDirectoryGroupBox.Controls.Add(this.field4Label);
            this.pictureDirectoryGroupBox.Controls.Add(this.field4ComboBox);
            this.pictureDirectoryGroupBox.Controls.Add(this.field5Label);
            this.pictureDirectoryGroupBox.Controls.Add(this.field5ComboBox);
            this.pictureDirectoryGroupBox.Location = new System.Drawing.Point(12, 12);
            this.pictureDirectoryGroupBox.Name = "pictureDirectoryGroupBox";
            this.pictureDirectoryGroupBox.Size = new System.Drawing.Size(260, 160);
            this.pictureDirectoryGroupBox.TabIndex = 0;
            this.pictureDirectoryGroupBox.TabStop = false;
            this.pictureDirectoryGroupBox.Text = "Picture Directory";
            // 
            // field1Label
            // 
            this.field1Label.AutoSize = true;
            this.field1Label.Location = new System.Drawing.Point(6, 25);
            this.field1Label.Name = "field1Label";
            this.field1Label.Size = new System.Drawing.Size(48, 13);
            this.field1Label.TabIndex = 0;
            this.field1Label.Text = "Field 1:";
            // 
            // field1ComboBox
            // 
            this.field1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field1ComboBox.FormattingEnabled = true;
            this.field1ComboBox.Location = new System.Drawing.Point(60, 22);
            this.field1ComboBox.Name = "field1ComboBox";
            this.field1ComboBox.Size = new System.Drawing.Size(190, 21);
            this.field1ComboBox.TabIndex = 1;
            // 
            // field2Label
            // 
            this.field2Label.AutoSize = true;
            this.field2Label.Location = new System.Drawing.Point(6, 52);
            this.field2Label.Name = "field2Label";
            this.field2Label.Size = new System.Drawing.Size(48, 13);
            this.field2Label.TabIndex = 2;
            this.field2Label.Text = "Field 2:";
            // 
            // field2ComboBox
            // 
            this.field2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field2ComboBox.FormattingEnabled = true;
            this.field2ComboBox.Location = new System.Drawing.Point(60, 49);
            this.field2ComboBox.Name = "field2ComboBox";
            this.field2ComboBox.Size = new System.Drawing.Size(190, 21);
            this.field2ComboBox.TabIndex = 3;
            // 
            // field3Label
            // 
            this.field3Label.AutoSize = true;
            this.field3Label.Location = new System.Drawing.Point(6, 79);
            this.field3Label.Name = "field3Label";
            this.field3Label.Size = new System.Drawing.Size(48, 13);
            this.field3Label.TabIndex = 4;
            this.field3Label.Text = "Field 3:";
            // 
            // field3ComboBox
            // 
            this.field3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field3ComboBox.FormattingEnabled = true;
            this.field3ComboBox.Location = new System.Drawing.Point(60, 76);
            this.field3ComboBox.Name = "field3ComboBox";
            this.field3ComboBox.Size = new System.Drawing.Size(190, 21);
            this.field3ComboBox.TabIndex = 5;
            // 
            // field4Label
            // 
            this.field4Label.AutoSize = true;
            this.field4Label.Location = new System.Drawing.Point(6, 106);
            this.field4Label.Name = "field4Label";
            this.field4Label.Size = new System.Drawing.Size(48, 13);
            this.field4Label.TabIndex = 6;
            this.field4Label.Text = "Field 4:";
            // 
            // field4ComboBox
            // 
            this.field4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field4ComboBox.FormattingEnabled = true;
            this.field4ComboBox.Location = new System.Drawing.Point(60, 103);
            this.field4ComboBox.Name = "field4ComboBox";
            this.field4ComboBox.Size = new System.Drawing.Size(190, 21);
            this.field4ComboBox.TabIndex = 7;
            // 
            // field5Label
            // 
            this.field5Label.AutoSize = true;
            this.field5Label.Location = new System.Drawing.Point(6, 133);
            this.field5Label.Name = "field5Label";
            this.field5Label.Size = new System.Drawing.Size(48, 13);
            this.field5Label.TabIndex = 8;
            this.field5Label.Text = "Field 5:";
            // 
            // field5ComboBox
            // 
            this.field5ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field5ComboBox.FormattingEnabled = true;
            this.field5ComboBox.Location = new System.Drawing.Point(60, 130);
            this.field5ComboBox.Name = "field5ComboBox";
            this.field5ComboBox.Size = new System.Drawing.Size(190, 21);
            this.field5ComboBox.TabIndex = 9;
            // 
            // listDirectoryGroupBox
            // 
            this.listDirectoryGroupBox.Controls.Add(this.phoneLabel);
            this.listDirectoryGroupBox.Controls.Add(this.phoneComboBox);
            this.listDirectoryGroupBox.Controls.Add(this.addressLabel);
            this.listDirectoryGroupBox.Controls.Add(this.addressComboBox);
            this.listDirectoryGroupBox.Location = new System.Drawing.Point(12, 178);
            this.listDirectoryGroupBox.Name = "listDirectoryGroupBox";
            this.listDirectoryGroupBox.Size = new System.Drawing.Size(260, 80);
            this.listDirectoryGroupBox.TabIndex = 1;
            this.listDirectoryGroupBox.TabStop = false;
            this.listDirectoryGroupBox.Text = "List Directory";
            // 
            // phoneLabel
            // 
            this.phoneLabel.AutoSize = true;
            this.phoneLabel.Location = new System.Drawing.Point(6, 25);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new System.Drawing.Size(48, 13);
            this.phoneLabel.TabIndex = 0;
            this.phoneLabel.Text = "Phone:";
            // 
            // phoneComboBox
            // 
            this.phoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.phoneComboBox.FormattingEnabled = true;
            this.phoneComboBox.Location = new System.Drawing.Point(60, 22);
            this.phoneComboBox.Name = "phoneComboBox";
            this.phoneComboBox.Size = new System.Drawing.Size(190, 21);
            this.phoneComboBox.TabIndex = 1;
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Location = new System.Drawing.Point(6, 52);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(48, 13);
            this.addressLabel.TabIndex = 2;
            this.addressLabel.Text = "Address:";
            // 
            // addressComboBox
            // 
            this.addressComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.addressComboBox.FormattingEnabled = true;
            this.addressComboBox.Location = new System.Drawing.Point(60, 49);
            this.addressComboBox.Name = "addressComboBox";
            this.addressComboBox.Size = new System.Drawing.Size(190, 21);
            this.addressComboBox.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(116, 264);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cnclButton
            // 
            this.cnclButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cnclButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cnclButton.Location = new System.Drawing.Point(197, 264);
            this.cnclButton.Name = "cnclButton";
            this.cnclButton.Size = new System.Drawing.Size(75, 23);
            this.cnclButton.TabIndex = 3;
            this.cnclButton.Text = "Cancel";
            this.cnclButton.UseVisualStyleBackColor = true;
            // 
            // ReportOptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cnclButton;
            this.ClientSize = new System.Drawing.Size(284, 299);
            this.ControlBox = false;
            this.Controls.Add(this.pictureDirectoryGroupBox);
            this.Controls.Add(this.listDirectoryGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cnclButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReportOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Options";
            this.pictureDirectoryGroupBox.ResumeLayout(false);
            this.pictureDirectoryGroupBox.PerformLayout();
            this.listDirectoryGroupBox.ResumeLayout(false);
            this.listDirectoryGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportOptionsForm()
        {
            // The combo boxes exist only after this call, so the items must be added afterwards.
            InitializeComponent();

            // The items are the enum values themselves, so SelectedItem casts straight back.
            object[] pictureDirectoryFields = Enum.GetValues(typeof(PictureDirectoryField)).Cast<object>().ToArray();
            // The same boxed values go into each of the five lists, so any field can show any
            // PictureDirectoryField, including a repeat of another field's choice.
            field1ComboBox.Items.AddRange(pictureDirectoryFields);
            field2ComboBox.Items.AddRange(pictureDirectoryFields);
            field3ComboBox.Items.AddRange(pictureDirectoryFields);
            field4ComboBox.Items.AddRange(pictureDirectoryFields);
            field5ComboBox.Items.AddRange(pictureDirectoryFields);
            phoneComboBox.Items.AddRange(Enum.GetValues(typeof(ListDirectoryPhoneType)).Cast<object>().ToArray());
            addressComboBox.Items.AddRange(Enum.GetValues(typeof(ListDirectoryAddressType)).Cast<object>().ToArray());
        }

        /// <summary>
        /// Setting it shows the given choices. Getting it builds a new ReportOptions from the
        /// choices shown.
        /// </summary>
        public ReportOptions Options
        {
            // The seven selections are read in field order, and each SelectedItem is unboxed to
            // its enum type.
            get
            {
                ReportOptions options = new ReportOptions();
                options.PictureDirectoryField1 = (PictureDirectoryField)field1ComboBox.SelectedItem;
                options.PictureDirectoryField2 = (PictureDirectoryField)field2ComboBox.SelectedItem;
                options.PictureDirectoryField3 = (PictureDirectoryField)field3ComboBox.SelectedItem;
                options.PictureDirectoryField4 = (PictureDirectoryField)field4ComboBox.SelectedItem;
                options.PictureDirectoryField5 = (PictureDirectoryField)field5ComboBox.SelectedItem;
                options.ListDirectoryPhone = (ListDirectoryPhoneType)phoneComboBox.SelectedItem;
                options.ListDirectoryAddress = (ListDirectoryAddressType)addressComboBox.SelectedItem;
                return options;
            }
            // Boxed enums compare by value, so a stored Birthday selects the Birthday entry of
            // field5ComboBox even though it is a different box.
            set
            {
                field1ComboBox.SelectedItem = value.PictureDirectoryField1;
                field2ComboBox.SelectedItem = value.PictureDirectoryField2;
                field3ComboBox.SelectedItem = value.PictureDirectoryField3;
                field4ComboBox.SelectedItem = value.PictureDirectoryField4;
                field5ComboBox.SelectedItem = value.PictureDirectoryField5;
                phoneComboBox.SelectedItem = value.ListDirectoryPhone;
                addressComboBox.SelectedItem = value.ListDirectoryAddress;
            }
        }
    }
}
