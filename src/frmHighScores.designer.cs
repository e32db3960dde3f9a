using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;

namespace BassGuitarHero
{
  public class frmHighScores : System.Windows.Forms.Form
  {
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.ListBox listBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.MenuItem menuItem2;
    public Winners wins;
    private bool _showName = false;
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
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.listBox1 = new System.Windows.Forms.ListBox();
      this.label1 = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.TextBox();
      this.btnAdd = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.Add(this.menuItem1);
      this.mainMenu1.MenuItems.Add(this.menuItem2);
      // 
      // menuItem1
      // 
      this.menuItem1.Text = "Close";
      this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
      // 
      // menuItem2
      // 
      this.menuItem2.Text = "Reset Scores";
      this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
      // 
      // listBox1
      // 
      this.listBox1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
      this.listBox1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
      this.listBox1.Location = new System.Drawing.Point(14, 30);
      this.listBox1.Name = "listBox1";
      this.listBox1.Size = new System.Drawing.Size(210, 170);
      this.listBox1.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Location = new System.Drawing.Point(14, 7);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(187, 20);
      this.label1.Text = "High Scores:";
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(19, 241);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(124, 25);
      this.txtName.TabIndex = 5;
      this.txtName.Visible = false;
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(149, 241);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(75, 20);
      this.btnAdd.TabIndex = 6;
      this.btnAdd.Text = "Add Name";
      this.btnAdd.Visible = false;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // frmHighScores
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.Controls.Add(this.btnAdd);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.listBox1);
      this.Menu = this.mainMenu1;
      this.Name = "frmHighScores";
      this.Text = "High Scores";
      this.Load += new System.EventHandler(this.frmHighScores_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmHighScores_Paint);
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// For passed in new high scores
    /// </summary>
    public int NewHighScore { get => _newHighScore; set => _newHighScore = value; }

    public bool showName { get => _showName; set => _showName = value; }

    // Get the current running application path
    public string CurrentApplicationPath { get => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }

    System.ComponentModel.IContainer components = null;
    
    List<Scores> myScoreList = new List<Scores>();
    List<Scores> SavedScoreList = new List<Scores>();

    int _newHighScore = 0;

    /// <summary>
    /// Constructor
    /// </summary>
    public frmHighScores()
    {
      //Required for Windows Form Designer support
      InitializeComponent();
      // The VGA device shows this 96 DPI design full screen at 192 DPI. Scale it where the
      // runtime has not (Mono does not scale by DPI).
      StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      Scale(new SizeF(192F / CurrentAutoScaleDimensions.Width, 192F / CurrentAutoScaleDimensions.Height));
      LoadHighScores();
    }


    /// <summary>
    /// Constructor for a new high score winner
    /// </summary>
    /// <param name="iHighScore"></param>
    public frmHighScores(int iHighScore):this()
    {
      NewHighScore = iHighScore;
      if (iHighScore > wins.MinValue)
      {
        showName = true;
        btnAdd.Visible = true;
        txtName.Visible = true;
      }
      else
      {
        showName = false;

        this.DialogResult = System.Windows.Forms.DialogResult.Abort;
      }
      this.Refresh();
    }

    /// <summary>
    /// Method to insert the new award winner to the list and commit to the data store
    /// </summary>
    private void InsertScore()
    {
      bool bInserted = false;
      
      // sort the current scores 
      this.myScoreList.Sort(delegate(Scores p1, Scores p2) { return p2.Score.CompareTo(p1.Score); });
      
      this.SavedScoreList.Clear();

      for (int iCounter = 0; iCounter < 5; iCounter++)
      {
        if (this.myScoreList[iCounter].Score > NewHighScore)
        {
          SavedScoreList.Add(new Scores(this.myScoreList[iCounter].Name, this.myScoreList[iCounter].Score));
        }
        else
        {
          if (!bInserted)
          {
            SavedScoreList.Add(new Scores(txtName.Text, NewHighScore));
            if (SavedScoreList.Count < 5) SavedScoreList.Add(new Scores(this.myScoreList[iCounter].Name, this.myScoreList[iCounter].Score));
            bInserted = true;
            iCounter++;
          }
          if (SavedScoreList.Count < 5) SavedScoreList.Add(new Scores(this.myScoreList[iCounter].Name, this.myScoreList[iCounter].Score));
        }
      }

      //commit
      this.WriteScores(SavedScoreList);
    }

    /// <summary>
    /// Function to write the score data to the file
    /// </summary>
    /// <param name="SavedScoreList"></param>
    private void WriteScores(List<Scores> SavedScoreList)
    {
      var xmlDoc = new XmlDocument();
      var logNode = xmlDoc.CreateElement("HighScores");
      xmlDoc.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player1Score");
      logNode.InnerText = SavedScoreList[0].Score.ToString();
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player1Name");
      logNode.InnerText = SavedScoreList[0].Name;
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player2Score");
      logNode.InnerText = SavedScoreList[1].Score.ToString();
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player2Name");
      logNode.InnerText = SavedScoreList[1].Name;
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player3Score");
      logNode.InnerText = SavedScoreList[2].Score.ToString();
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player3Name");
      logNode.InnerText = SavedScoreList[2].Name;
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player4Score");
      logNode.InnerText = SavedScoreList[3].Score.ToString();
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player4Name");
      logNode.InnerText = SavedScoreList[3].Name;
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player5Score");
      logNode.InnerText = SavedScoreList[4].Score.ToString();
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player5Name");
      logNode.InnerText = SavedScoreList[4].Name;
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("MinValue");
      logNode.InnerText = SavedScoreList[4].Score.ToString();
      xmlDoc.DocumentElement.AppendChild(logNode);

      xmlDoc.Save(CurrentApplicationPath + @"\HighScores.xml");
    }

    /// <summary>
    /// Function to load the scores from the data store
    /// </summary>
    private void LoadHighScores()
    {
      wins = new Winners();
      var xmlDoc = new XmlDocument();
      xmlDoc.XmlResolver = null;
      xmlDoc.Load(CurrentApplicationPath + @"\HighScores.xml");

      // Get Scores
      // Select the value of the Player1 element.
      var nodeReader = xmlDoc.SelectSingleNode("HighScores/Player1Score");
      wins.P1Score = int.Parse(nodeReader.InnerText);
      nodeReader = xmlDoc.SelectSingleNode("//Player2Score");
      wins.P2Score = int.Parse(nodeReader.InnerText);
      nodeReader = xmlDoc.SelectSingleNode("//Player3Score");
      wins.P3Score = int.Parse(nodeReader.InnerText);
      nodeReader = xmlDoc.SelectSingleNode("//Player4Score");
      wins.P4Score = int.Parse(nodeReader.InnerText);
      nodeReader = xmlDoc.SelectSingleNode("//Player5Score");
      wins.P5Score = int.Parse(nodeReader.InnerText);

      // get Names
      nodeReader = xmlDoc.SelectSingleNode("//Player1Name");
      wins.P1Name = nodeReader.InnerText;
      nodeReader = xmlDoc.SelectSingleNode("//Player2Name");
      wins.P2Name = nodeReader.InnerText;
      nodeReader = xmlDoc.SelectSingleNode("//Player3Name");
      wins.P3Name = nodeReader.InnerText;
      nodeReader = xmlDoc.SelectSingleNode("//Player4Name");
      wins.P4Name = nodeReader.InnerText;
      nodeReader = xmlDoc.SelectSingleNode("//Player5Name");
      wins.P5Name = nodeReader.InnerText;

      // Get the min value
      nodeReader = xmlDoc.SelectSingleNode("//MinValue");
      wins.MinValue  = int.Parse(nodeReader.InnerText);
    }

    /// <summary>
    /// Display the scores on the form show them to the users
    /// </summary>
    private void ShowHighScores()
    {
      LoadHighScores();
      this.myScoreList.Clear();
      this.listBox1.Items.Clear();
      this.myScoreList.Add(new Scores(wins.P1Name, wins.P1Score));
      this.myScoreList.Add(new Scores(wins.P2Name, wins.P2Score));
      this.myScoreList.Add(new Scores(wins.P3Name, wins.P3Score));
      this.myScoreList.Add(new Scores(wins.P4Name, wins.P4Score));
      this.myScoreList.Add(new Scores(wins.P5Name, wins.P5Score));
      // sort the current scores 
      this.myScoreList.Sort(delegate (Scores p1, Scores p2) { return p2.Score.CompareTo(p1.Score); });

      foreach (Scores displayScore in this.myScoreList)
      {
        listBox1.Items.Add(displayScore.Name + " (" + displayScore.Score + ")");
      }

    }

    // Close this form
    private void menuItem1_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Yes;
      // close and return
      this.Close();
      
    }

    // Initalize 
    private void frmHighScores_Load(object sender, System.EventArgs e)
    {
      ShowHighScores();

      if (NewHighScore != 0 && wins.MinValue > NewHighScore)
        this.Close();
    }

    // Add name and Score to the list
    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      this.InsertScore();
      this.ShowHighScores();
      txtName.Text = System.String.Empty;
      txtName.Visible = false;
      btnAdd.Visible = false;
      showName = false;
    }

    private void menuItem2_Click(object sender, System.EventArgs e)
    {
      this.ResetScores();
      this.ShowHighScores();
    }

    private void ResetScores()
    {
      var xmlDoc = new XmlDocument();
      var logNode = xmlDoc.CreateElement("HighScores");
      xmlDoc.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player1Score");
      logNode.InnerText = "10";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player1Name");
      logNode.InnerText = "Player1";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player2Score");
      logNode.InnerText = "9";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player2Name");
      logNode.InnerText = "Player2";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player3Score");
      logNode.InnerText = "8";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player3Name");
      logNode.InnerText = "Player3";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player4Score");
      logNode.InnerText = "7";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player4Name");
      logNode.InnerText = "Player4";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player5Score");
      logNode.InnerText = "1";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("Player5Name");
      logNode.InnerText = "Player5";
      xmlDoc.DocumentElement.AppendChild(logNode);

      logNode = xmlDoc.CreateElement("MinValue");
      logNode.InnerText = "1";
      xmlDoc.DocumentElement.AppendChild(logNode);

      xmlDoc.Save(CurrentApplicationPath + @"\HighScores.xml");
    }

    private void frmHighScores_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Bitmap bmp = new Bitmap(this.Width, this.Height);
      using (Graphics g2 = Graphics.FromImage(bmp))
      {
        GradientFill.Fill(g2, this.ClientRectangle,
                        System.Drawing.Color.Black, System.Drawing.Color.Red,
                        GradientFill.FillDirection.TopToBottom);
      }
      e.Graphics.DrawImage(bmp, 0, 0);
      bmp.Dispose();
      if(showName)e.Graphics.DrawString("Enter Your Name:", // The string to be drawn.
        new System.Drawing.Font("Arial", 9),               // The font to be used.
        new System.Drawing.SolidBrush(System.Drawing.Color.White),  // Specify the color of the text as white.
        19, // The x coordinate where the display area starts.
        450); // The y coordinate where the display area starts.
    }

  }

  // Holds who is on top
  [Serializable()]
  public class Winners
  {
    int _minScore;
    int _p1Score;
    int _p2Score;
    int _p3Score;
    int _p4Score;
    int _p5Score;
    string _p1Name;
    string _p2Name;
    string _p3Name;
    string _p4Name;
    string _p5Name;
    
    public Winners()
    { ;}

    public int MinValue
    {
      get
      {
        return _minScore;
      }
      set
      {
        _minScore = value;
      }
    }
    public string P1Name
    {
      get
      {
        return _p1Name;
      }
      set
      {
        _p1Name = value;
      }
    }
    public int P1Score
    {
      get
      {
        return _p1Score;
      }
      set
      {
        _p1Score = value;
      }
    }
    public string P2Name
    {
      get
      {
        return _p2Name;
      }
      set
      {
        _p2Name = value;
      }
    }
    public int P2Score
    {
      get
      {
        return _p2Score;
      }
      set
      {
        _p2Score = value;
      }
    }
    public string P3Name
    {
      get
      {
        return _p3Name;
      }
      set
      {
        _p3Name = value;
      }
    }
    public int P3Score
    {
      get
      {
        return _p3Score;
      }
      set
      {
        _p3Score = value;
      }
    }
    public string P4Name
    {
      get
      {
        return _p4Name;
      }
      set
      {
        _p4Name = value;
      }
    }
    public int P4Score
    {
      get
      {
        return _p4Score;
      }
      set
      {
        _p4Score = value;
      }
    }
    public string P5Name
    {
      get
      {
        return _p5Name;
      }
      set
      {
        _p5Name = value;
      }
    }
    public int P5Score
    {
      get
      {
        return _p5Score;
      }
      set
      {
        _p5Score = value;
      }
    }

  }
}
