namespace AmebaAutomation
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

    public class AmebaIdFetchSettingsDialog : Forms.DialogBase
    {
        private const int MaxPetaHistCount = 1500;
        private const int MaxIineHistCount = 1500;
        private const int MaxReaderCount = 150;
        private const int MaxAmemberCount = 300;
        private bool petaHistEnabled;
        private int petaHistCount;
        private bool petaRootBlogEnabled;
        private bool petaRootProfileEnabled;
        private bool petaRootSpaceEnabled;
        private bool petaRootNowEnabled;
        private bool blogUpdateEnabled;
        private bool readerEnabled;
        private bool amemberEnabled;
        private bool iineHistEnabled;
        private int readerCount;
        private int amemberCount;
        private int iineHistCount;
        private IContainer components;
        private Button btnSet;
        private Button btnCancel;
        private Label label1;
        private ComboBox cmbBoxNum;
        private CheckBox chkGetBlog;
        private CheckBox chkGetAmenber;
        private CheckBox chkGetReader;
        private Label lblGetAmenberNum;
        private Label lblGetReaderNum;
        private ComboBox cmbGetAmeberNum;
        private ComboBox cmbGetReaderNum;
        private Label label2;
        private CheckBox chkGetPetaHist;
        private Label lblGetPetaHistNum;
        private CheckBox chkGetIineHist;
        private Label lblIineHistNum;
        private ComboBox cmbBoxIineNum;
        private Label label3;
        private CheckBox chkGetPetaHistRootBlog;
        private CheckBox chkGetPetaHistRootProfile;
        private CheckBox chkGetPetaHistRootSpace;
        private Label label4;
        private Label label5;
        private CheckBox chkGetPetaHistRootNow;
        private Label label6;

        public bool PetaHistEnabled
        {
            get
            {
                return this.petaHistEnabled;
            }
            set
            {
                this.petaHistEnabled = value;
            }
        }

        public int PetaHistCount
        {
            get
            {
                return this.petaHistCount;
            }
            set
            {
                this.petaHistCount = value;
            }
        }

        public bool PetaRootBlogEnabled
        {
            get
            {
                return this.petaRootBlogEnabled;
            }
            set
            {
                this.petaRootBlogEnabled = value;
            }
        }

        public bool PetaRootProfileEnabled
        {
            get
            {
                return this.petaRootProfileEnabled;
            }
            set
            {
                this.petaRootProfileEnabled = value;
            }
        }

        public bool PetaRootSpaceEnabled
        {
            get
            {
                return this.petaRootSpaceEnabled;
            }
            set
            {
                this.petaRootSpaceEnabled = value;
            }
        }

        public bool PetaRootNowEnabled
        {
            get
            {
                return this.petaRootNowEnabled;
            }
            set
            {
                this.petaRootNowEnabled = value;
            }
        }

        public bool BlogUpdateEnabled
        {
            get
            {
                return this.blogUpdateEnabled;
            }
            set
            {
                this.blogUpdateEnabled = value;
            }
        }

        public bool ReaderEnabled
        {
            get
            {
                return this.readerEnabled;
            }
            set
            {
                this.readerEnabled = value;
            }
        }

        public bool AmemberEnabled
        {
            get
            {
                return this.amemberEnabled;
            }
            set
            {
                this.amemberEnabled = value;
            }
        }

        public bool IineHistEnabled
        {
            get
            {
                return this.iineHistEnabled;
            }
            set
            {
                this.iineHistEnabled = value;
            }
        }

        public int ReaderCount
        {
            get
            {
                return this.readerCount;
            }
            set
            {
                this.readerCount = value;
            }
        }

        public int AmemberCount
        {
            get
            {
                return this.amemberCount;
            }
            set
            {
                this.amemberCount = value;
            }
        }

        public int IineHistCount
        {
            get
            {
                return this.iineHistCount;
            }
            set
            {
                this.iineHistCount = value;
            }
        }

        public AmebaIdFetchSettingsDialog()
        {
            InitializeComponent();
            this.petaHistEnabled = true;
            this.petaHistCount = 10;
            this.petaRootBlogEnabled = true;
            this.petaRootProfileEnabled = false;
            this.petaRootSpaceEnabled = false;
            this.blogUpdateEnabled = true;
            this.readerEnabled = false;
            this.amemberEnabled = false;
            this.readerCount = 10;
            this.amemberCount = 10;
            this.iineHistEnabled = true;
            this.iineHistCount = 20;
            btnSet.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
        }

        private void SetGetAmebaIDOptDlg_Load(object sender, EventArgs e)
        {
            int i = 1;
            int count;
            checked
            {
                while (i <= MaxPetaHistCount)
                {
                    cmbBoxNum.Items.Add(i.ToString() + " 件");
                    i++;
                }
                cmbBoxNum.DropDownStyle = ComboBoxStyle.DropDownList;
                count = petaHistCount;
                if (count > MaxPetaHistCount)
                {
                    count = MaxPetaHistCount;
                }

                cmbBoxNum.SelectedIndex = count - 1;
                int j = 1;
                while (j <= MaxIineHistCount)
                {
                    cmbBoxIineNum.Items.Add(j.ToString() + " 件");
                    j++;
                }
                cmbBoxIineNum.DropDownStyle = ComboBoxStyle.DropDownList;
                count = iineHistCount;
                if (count > MaxIineHistCount)
                {
                    count = MaxIineHistCount;
                }

                cmbBoxIineNum.SelectedIndex = count - 1;
                int k = 1;
                while (k <= MaxReaderCount)
                {
                    cmbGetReaderNum.Items.Add(k.ToString() + " 件");
                    k++;
                }
                cmbGetReaderNum.DropDownStyle = ComboBoxStyle.DropDownList;
                count = readerCount;
                if (count > MaxReaderCount)
                {
                    count = MaxReaderCount;
                }

                cmbGetReaderNum.SelectedIndex = count - 1;
                int m = 1;
                while (m <= MaxAmemberCount)
                {
                    cmbGetAmeberNum.Items.Add(m.ToString() + " 件");
                    m++;
                }
                cmbGetAmeberNum.DropDownStyle = ComboBoxStyle.DropDownList;
                count = amemberCount;
                if (count > MaxAmemberCount)
                {
                    count = MaxAmemberCount;
                }

                cmbGetAmeberNum.SelectedIndex = count - 1;
                chkGetPetaHist.Checked = petaHistEnabled;
                chkGetPetaHistRootBlog.Checked = petaRootBlogEnabled;
                chkGetPetaHistRootProfile.Checked = petaRootProfileEnabled;
                chkGetPetaHistRootSpace.Checked = petaRootSpaceEnabled;
                chkGetPetaHistRootNow.Checked = petaRootNowEnabled;
                chkGetBlog.Checked = blogUpdateEnabled;
                chkGetIineHist.Checked = iineHistEnabled;
                chkGetReader.Checked = readerEnabled;
                chkGetAmenber.Checked = amemberEnabled;
                lblGetPetaHistNum.Enabled = chkGetPetaHist.Checked;
                cmbBoxNum.Enabled = chkGetPetaHist.Checked;
                chkGetPetaHistRootBlog.Enabled = chkGetPetaHist.Checked;
                chkGetPetaHistRootProfile.Enabled = chkGetPetaHist.Checked;
                chkGetPetaHistRootSpace.Enabled = chkGetPetaHist.Checked;
                chkGetPetaHistRootNow.Enabled = chkGetPetaHist.Checked;
                lblIineHistNum.Enabled = chkGetIineHist.Checked;
                cmbBoxIineNum.Enabled = chkGetIineHist.Checked;
                lblGetReaderNum.Enabled = chkGetReader.Checked;
                cmbGetReaderNum.Enabled = chkGetReader.Checked;
                lblGetAmenberNum.Enabled = chkGetAmenber.Checked;
                cmbGetAmeberNum.Enabled = chkGetAmenber.Checked;
            }
        }

        private void chkGetPetaHist_CheckStateChanged(object sender, EventArgs e)
        {
            lblGetPetaHistNum.Enabled = chkGetPetaHist.Checked;
            cmbBoxNum.Enabled = chkGetPetaHist.Checked;
            chkGetPetaHistRootBlog.Enabled = chkGetPetaHist.Checked;
            chkGetPetaHistRootProfile.Enabled = chkGetPetaHist.Checked;
            chkGetPetaHistRootSpace.Enabled = chkGetPetaHist.Checked;
            chkGetPetaHistRootNow.Enabled = chkGetPetaHist.Checked;
        }

        private void chkGetIineHist_CheckStateChanged(object sender, EventArgs e)
        {
            lblIineHistNum.Enabled = chkGetIineHist.Checked;
            cmbBoxIineNum.Enabled = chkGetIineHist.Checked;
        }

        private void chkGetReader_CheckStateChanged(object sender, EventArgs e)
        {
            lblGetReaderNum.Enabled = chkGetReader.Checked;
            cmbGetReaderNum.Enabled = chkGetReader.Checked;
        }

        private void chkGetAmenber_CheckStateChanged(object sender, EventArgs e)
        {
            lblGetAmenberNum.Enabled = chkGetAmenber.Checked;
            cmbGetAmeberNum.Enabled = chkGetAmenber.Checked;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            petaHistEnabled = chkGetPetaHist.Checked;
            petaHistCount = cmbBoxNum.SelectedIndex + 1;
            petaRootBlogEnabled = chkGetPetaHistRootBlog.Checked;
            petaRootProfileEnabled = chkGetPetaHistRootProfile.Checked;
            petaRootSpaceEnabled = chkGetPetaHistRootSpace.Checked;
            petaRootNowEnabled = chkGetPetaHistRootNow.Checked;
            blogUpdateEnabled = chkGetBlog.Checked;
            iineHistEnabled = chkGetIineHist.Checked;
            readerEnabled = chkGetReader.Checked;
            amemberEnabled = chkGetAmenber.Checked;
            readerCount = cmbGetReaderNum.SelectedIndex + 1;
            amemberCount = cmbGetAmeberNum.SelectedIndex + 1;
            iineHistCount = cmbBoxIineNum.SelectedIndex + 1;
        }

        protected override void Dispose(bool disposing)
        {
            checked
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.label1 = new Label();
            this.cmbBoxNum = new ComboBox();
            this.lblGetAmenberNum = new Label();
            this.lblGetReaderNum = new Label();
            this.cmbGetAmeberNum = new ComboBox();
            this.cmbGetReaderNum = new ComboBox();
            this.chkGetAmenber = new CheckBox();
            this.chkGetReader = new CheckBox();
            this.chkGetBlog = new CheckBox();
            this.label2 = new Label();
            this.chkGetPetaHist = new CheckBox();
            this.lblGetPetaHistNum = new Label();
            this.chkGetIineHist = new CheckBox();
            this.lblIineHistNum = new Label();
            this.cmbBoxIineNum = new ComboBox();
            this.label3 = new Label();
            this.chkGetPetaHistRootBlog = new CheckBox();
            this.chkGetPetaHistRootProfile = new CheckBox();
            this.chkGetPetaHistRootSpace = new CheckBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.chkGetPetaHistRootNow = new CheckBox();
            this.label6 = new Label();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(132, 502);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(108, 32);
            this.btnSet.TabIndex = 0;
            this.btnSet.Text = "設定";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += btnSet_Click;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(292, 502);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 32);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "自動AmebaID取得ボタンで取得するAmebaIDを設定します.";
            // 
            // cmbBoxNum
            // 
            this.cmbBoxNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBoxNum.FormattingEnabled = true;
            this.cmbBoxNum.Location = new System.Drawing.Point(195, 156);
            this.cmbBoxNum.Name = "cmbBoxNum";
            this.cmbBoxNum.Size = new System.Drawing.Size(72, 20);
            this.cmbBoxNum.TabIndex = 5;
            // 
            // lblGetAmenberNum
            // 
            this.lblGetAmenberNum.AutoSize = true;
            this.lblGetAmenberNum.Location = new System.Drawing.Point(130, 450);
            this.lblGetAmenberNum.Name = "lblGetAmenberNum";
            this.lblGetAmenberNum.Size = new System.Drawing.Size(59, 12);
            this.lblGetAmenberNum.TabIndex = 8;
            this.lblGetAmenberNum.Text = "取得件数：";
            // 
            // lblGetReaderNum
            // 
            this.lblGetReaderNum.AutoSize = true;
            this.lblGetReaderNum.Location = new System.Drawing.Point(130, 393);
            this.lblGetReaderNum.Name = "lblGetReaderNum";
            this.lblGetReaderNum.Size = new System.Drawing.Size(59, 12);
            this.lblGetReaderNum.TabIndex = 7;
            this.lblGetReaderNum.Text = "取得件数：";
            // 
            // cmbGetAmeberNum
            // 
            this.cmbGetAmeberNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGetAmeberNum.FormattingEnabled = true;
            this.cmbGetAmeberNum.Location = new System.Drawing.Point(195, 447);
            this.cmbGetAmeberNum.Name = "cmbGetAmeberNum";
            this.cmbGetAmeberNum.Size = new System.Drawing.Size(72, 20);
            this.cmbGetAmeberNum.TabIndex = 6;
            // 
            // cmbGetReaderNum
            // 
            this.cmbGetReaderNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGetReaderNum.FormattingEnabled = true;
            this.cmbGetReaderNum.Location = new System.Drawing.Point(195, 390);
            this.cmbGetReaderNum.Name = "cmbGetReaderNum";
            this.cmbGetReaderNum.Size = new System.Drawing.Size(72, 20);
            this.cmbGetReaderNum.TabIndex = 5;
            // 
            // chkGetAmenber
            // 
            this.chkGetAmenber.AutoSize = true;
            this.chkGetAmenber.Location = new System.Drawing.Point(43, 425);
            this.chkGetAmenber.Name = "chkGetAmenber";
            this.chkGetAmenber.Size = new System.Drawing.Size(206, 16);
            this.chkGetAmenber.TabIndex = 4;
            this.chkGetAmenber.Text = "アメンバーになった人からAmebaID取得";
            this.chkGetAmenber.UseVisualStyleBackColor = true;
            this.chkGetAmenber.CheckStateChanged += chkGetAmenber_CheckStateChanged;
            // 
            // chkGetReader
            // 
            this.chkGetReader.AutoSize = true;
            this.chkGetReader.Location = new System.Drawing.Point(43, 368);
            this.chkGetReader.Name = "chkGetReader";
            this.chkGetReader.Size = new System.Drawing.Size(224, 16);
            this.chkGetReader.TabIndex = 2;
            this.chkGetReader.Text = "読者登録しているブログからAmebaID取得";
            this.chkGetReader.UseVisualStyleBackColor = true;
            this.chkGetReader.CheckStateChanged += chkGetReader_CheckStateChanged;
            // 
            // chkGetBlog
            // 
            this.chkGetBlog.AutoSize = true;
            this.chkGetBlog.Location = new System.Drawing.Point(43, 254);
            this.chkGetBlog.Name = "chkGetBlog";
            this.chkGetBlog.Size = new System.Drawing.Size(245, 16);
            this.chkGetBlog.TabIndex = 1;
            this.chkGetBlog.Text = "マイページのブログ更新情報からAmebaID取得";
            this.chkGetBlog.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(264, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "取得したAmebaIDに 自動ペタ や 自動いいね をします.";
            // 
            // chkGetPetaHist
            // 
            this.chkGetPetaHist.AutoSize = true;
            this.chkGetPetaHist.Location = new System.Drawing.Point(42, 134);
            this.chkGetPetaHist.Name = "chkGetPetaHist";
            this.chkGetPetaHist.Size = new System.Drawing.Size(188, 16);
            this.chkGetPetaHist.TabIndex = 9;
            this.chkGetPetaHist.Text = "ついたペタページからAmebaID取得";
            this.chkGetPetaHist.UseVisualStyleBackColor = true;
            this.chkGetPetaHist.CheckStateChanged += chkGetPetaHist_CheckStateChanged;
            // 
            // lblGetPetaHistNum
            // 
            this.lblGetPetaHistNum.AutoSize = true;
            this.lblGetPetaHistNum.Location = new System.Drawing.Point(130, 159);
            this.lblGetPetaHistNum.Name = "lblGetPetaHistNum";
            this.lblGetPetaHistNum.Size = new System.Drawing.Size(59, 12);
            this.lblGetPetaHistNum.TabIndex = 10;
            this.lblGetPetaHistNum.Text = "取得件数：";
            // 
            // chkGetIineHist
            // 
            this.chkGetIineHist.AutoSize = true;
            this.chkGetIineHist.Location = new System.Drawing.Point(43, 301);
            this.chkGetIineHist.Name = "chkGetIineHist";
            this.chkGetIineHist.Size = new System.Drawing.Size(207, 16);
            this.chkGetIineHist.TabIndex = 11;
            this.chkGetIineHist.Text = "いいね！された記事からAmebaID取得";
            this.chkGetIineHist.UseVisualStyleBackColor = true;
            this.chkGetIineHist.CheckStateChanged += chkGetIineHist_CheckStateChanged;
            // 
            // lblIineHistNum
            // 
            this.lblIineHistNum.AutoSize = true;
            this.lblIineHistNum.Location = new System.Drawing.Point(130, 326);
            this.lblIineHistNum.Name = "lblIineHistNum";
            this.lblIineHistNum.Size = new System.Drawing.Size(59, 12);
            this.lblIineHistNum.TabIndex = 12;
            this.lblIineHistNum.Text = "取得件数：";
            // 
            // cmbBoxIineNum
            // 
            this.cmbBoxIineNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBoxIineNum.FormattingEnabled = true;
            this.cmbBoxIineNum.Location = new System.Drawing.Point(195, 323);
            this.cmbBoxIineNum.Name = "cmbBoxIineNum";
            this.cmbBoxIineNum.Size = new System.Drawing.Size(72, 20);
            this.cmbBoxIineNum.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(14, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "(※設定した件数までAmebaIDを取得できない場合もあります.)";
            // 
            // chkGetPetaHistRootBlog
            // 
            this.chkGetPetaHistRootBlog.AutoSize = true;
            this.chkGetPetaHistRootBlog.Location = new System.Drawing.Point(287, 148);
            this.chkGetPetaHistRootBlog.Name = "chkGetPetaHistRootBlog";
            this.chkGetPetaHistRootBlog.Size = new System.Drawing.Size(185, 16);
            this.chkGetPetaHistRootBlog.TabIndex = 15;
            this.chkGetPetaHistRootBlog.Text = "ブログから ペタの AmebaIDの取得";
            this.chkGetPetaHistRootBlog.UseVisualStyleBackColor = true;
            // 
            // chkGetPetaHistRootProfile
            // 
            this.chkGetPetaHistRootProfile.AutoSize = true;
            this.chkGetPetaHistRootProfile.Location = new System.Drawing.Point(287, 174);
            this.chkGetPetaHistRootProfile.Name = "chkGetPetaHistRootProfile";
            this.chkGetPetaHistRootProfile.Size = new System.Drawing.Size(201, 16);
            this.chkGetPetaHistRootProfile.TabIndex = 16;
            this.chkGetPetaHistRootProfile.Text = "プロフィールから ペタ のAmebaID取得";
            this.chkGetPetaHistRootProfile.UseVisualStyleBackColor = true;
            // 
            // chkGetPetaHistRootSpace
            // 
            this.chkGetPetaHistRootSpace.AutoSize = true;
            this.chkGetPetaHistRootSpace.Location = new System.Drawing.Point(287, 226);
            this.chkGetPetaHistRootSpace.Name = "chkGetPetaHistRootSpace";
            this.chkGetPetaHistRootSpace.Size = new System.Drawing.Size(227, 16);
            this.chkGetPetaHistRootSpace.TabIndex = 17;
            this.chkGetPetaHistRootSpace.Text = "空白(表示なし) から ペタ のAmebaID取得";
            this.chkGetPetaHistRootSpace.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(130, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(135, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "(ペタの保存期間２０日分が";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(132, 195);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(129, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "最大取得件数になります.)";
            // 
            // chkGetPetaHistRootNow
            // 
            this.chkGetPetaHistRootNow.AutoSize = true;
            this.chkGetPetaHistRootNow.Location = new System.Drawing.Point(287, 200);
            this.chkGetPetaHistRootNow.Name = "chkGetPetaHistRootNow";
            this.chkGetPetaHistRootNow.Size = new System.Drawing.Size(165, 16);
            this.chkGetPetaHistRootNow.TabIndex = 20;
            this.chkGetPetaHistRootNow.Text = "なうから ペタ のAmebaID取得";
            this.chkGetPetaHistRootNow.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Blue;
            this.label6.Location = new System.Drawing.Point(14, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(332, 12);
            this.label6.TabIndex = 21;
            this.label6.Text = "(※上限などで取得したIDすべてに ペタ、いいねできない場合あります.)";
            // 
            // SetGetAmebaIDOptDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 578);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkGetPetaHistRootNow);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkGetPetaHistRootSpace);
            this.Controls.Add(this.chkGetPetaHistRootProfile);
            this.Controls.Add(this.chkGetPetaHistRootBlog);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbBoxIineNum);
            this.Controls.Add(this.lblIineHistNum);
            this.Controls.Add(this.lblGetAmenberNum);
            this.Controls.Add(this.chkGetIineHist);
            this.Controls.Add(this.lblGetReaderNum);
            this.Controls.Add(this.lblGetPetaHistNum);
            this.Controls.Add(this.cmbGetAmeberNum);
            this.Controls.Add(this.chkGetPetaHist);
            this.Controls.Add(this.cmbGetReaderNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkGetAmenber);
            this.Controls.Add(this.cmbBoxNum);
            this.Controls.Add(this.chkGetReader);
            this.Controls.Add(this.chkGetBlog);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.Name = "SetGetAmebaIDOptDlg";
            this.Text = "自動AmebaID取得の設定";
            Load += SetGetAmebaIDOptDlg_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
