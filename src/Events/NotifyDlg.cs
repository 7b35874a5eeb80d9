/*
 * Shows one event notification: the constructor stores the prepared strings and notification type,
 * and the Load handler writes those strings into the labels, picks an image and a sound for the
 * type, and plays the sound. The "don't warn" checkbox is reset to unchecked on each load, and the
 * Dismissed property reads it directly, so callers should read the property after the dialog has
 * been shown and closed. The OK button only closes the form, and the notification strings are not
 * changed after construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using Events.Properties;

namespace Events
{
  /// <summary>
  /// Event Notification dialogs.
  /// An event to this dialog will set the message strings for the different notifications.
  /// <remarks>
  /// Exposes the user's selection for dismissal of events.
  /// </remarks>
  /// </summary>
  public class NotifyDlg : Form
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="attention">Attention Message</param>
    /// <param name="caption">Event Caption</param>
    /// <param name="note">Note message</param>
    /// <param name="years">Years</param>
    /// <param name="dismiss">Dismiss message</param>
    /// <param name="days">Days message</param>
    /// <param name="date">Date</param>
    /// <param name="nType">Type of notification</param>
    public NotifyDlg(string attention, string caption, string note, string years, string dismiss, string days, string date, eNotifyType nType)
    {
      // InitializeComponent must run before anything else so that the controls exist; the strings
      // are only held in fields here and reach the labels when Load fires.
      InitializeComponent();

      // Save strings
      m_attention = attention;
      m_caption = caption;
      m_note = note;
      m_years = years;
      m_dismiss = dismiss;
      m_days = days;
      m_date = date;
      m_nType = nType;
    }

    /// <summary>
    /// Exposes the user's selection for dismissal of notification.
    /// </summary>
    public bool Dismissed
    {
      get
      {
        // Reads the live checkbox state instead of a cached copy, so before Load runs it returns
        // whatever the designer set.
        return dontWarnCB.Checked;
      }
    }

    #region Event Handlers

    /// <summary>
    /// Dialog Load Event
    /// </summary>
    private void NotifyDlg_Load(object sender, EventArgs e)
    {
      // Prepare to play sound
      SoundPlayer player = new SoundPlayer();

      // Write the strings in the dialog
      notifyAttention.Text = m_attention;
      notifyEvent.Text = m_caption;
      notifyDays.Text = m_days;
      notifyDate.Text = m_date;
      notifyNote.Text = m_note;
      notifyYears.Text = m_years;
      dontWarnCB.Text = m_dismiss;
      dontWarnCB.Checked = false;   // always initially unchecked

      // Prepare image
      Bitmap image = null;

      // Choose the image based on type of message
      switch (m_nType)
      {
        // Each known type pairs an image resource with a sound stream, for example JUST_MISSED
        // gives Event_missed and Error; any other value leaves both unset, so nothing plays and
        // the designer's default image stays.
        case eNotifyType.COMING_SOON:
          image = new Bitmap(Resources.Event_ahead);
          player.Stream = Resources.Exclamation;
          break;

        case eNotifyType.JUST_MISSED:
          image = new Bitmap(Resources.Event_missed);
          player.Stream = Resources.Error;
          break;

        case eNotifyType.TODAY:
          image = new Bitmap(Resources.Event_today);
          player.Stream = Resources.Tada;
          break;

        default:
          break;
      } // switch

      // Skipped when no case assigned a stream, which avoids playing an empty player.
      if (player.Stream != null)
      {
        player.Play();
      }

      // Draw image
      if (image != null)
      {
        // The pixel at (1,1) is taken as the background colour and made transparent, so the
        // resource image must be at least 2 by 2 pixels.
        image.MakeTransparent(image.GetPixel(1, 1));
        notifyIcon.Image = image;
      }
    }

    /// <summary>
    /// Event handler for the dialog's OK button
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      Close();
    }

    #endregion // Event Handlers

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed</param>
    protected override void Dispose(bool disposing)
    {
      // The components container stays null unless designer components were added to it, so the
      // check avoids a null dereference.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifyDlg));
      this.notifyIcon = new System.Windows.Forms.PictureBox();
      this.okButton = new System.Windows.Forms.Button();
      this.dontWarnCB = new System.Windows.Forms.CheckBox();
      this.notifyAttention = new System.Windows.Forms.Label();
      this.notifyEvent = new System.Windows.Forms.Label();
      this.notifyDays = new System.Windows.Forms.Label();
      this.notifyDate = new System.Windows.Forms.Label();
      this.notifyNote = new System.Windows.Forms.Label();
      this.notifyYears = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.notifyIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // notifyIcon
      // 
      this.notifyIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.notifyIcon.Image = Resources.Event_today;
      this.notifyIcon.Location = new System.Drawing.Point(12, 12);
      this.notifyIcon.Name = "notifyIcon";
      this.notifyIcon.Size = new System.Drawing.Size(100, 100);
      this.notifyIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.notifyIcon.TabIndex = 0;
      this.notifyIcon.TabStop = false;
      // 
      // okButton
      // 
      this.okButton.Location = new System.Drawing.Point(109, 190);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 0;
      this.okButton.Text = "OK";
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // dontWarnCB
      // 
      this.dontWarnCB.AutoSize = true;
      this.dontWarnCB.Location = new System.Drawing.Point(13, 163);
      this.dontWarnCB.Name = "dontWarnCB";
      this.dontWarnCB.Size = new System.Drawing.Size(190, 17);
      this.dontWarnCB.TabIndex = 1;
      this.dontWarnCB.Text = "Don't warn me for this event again.";
      this.dontWarnCB.UseVisualStyleBackColor = true;
      // 
      // notifyAttention
      // 
      this.notifyAttention.Location = new System.Drawing.Point(109, 15);
      this.notifyAttention.Name = "notifyAttention";
      this.notifyAttention.Size = new System.Drawing.Size(171, 13);
      this.notifyAttention.TabIndex = 3;
      this.notifyAttention.Text = "Attention!  The Event -";
      this.notifyAttention.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // notifyEvent
      // 
      this.notifyEvent.Location = new System.Drawing.Point(109, 38);
      this.notifyEvent.Name = "notifyEvent";
      this.notifyEvent.Size = new System.Drawing.Size(171, 14);
      this.notifyEvent.TabIndex = 3;
      this.notifyEvent.Text = "'New Event'";
      this.notifyEvent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // notifyDays
      // 
      this.notifyDays.Location = new System.Drawing.Point(109, 61);
      this.notifyDays.Name = "notifyDays";
      this.notifyDays.Size = new System.Drawing.Size(171, 13);
      this.notifyDays.TabIndex = 3;
      this.notifyDays.Text = "is 5 days from now.";
      this.notifyDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // notifyDate
      // 
      this.notifyDate.Location = new System.Drawing.Point(109, 84);
      this.notifyDate.Name = "notifyDate";
      this.notifyDate.Size = new System.Drawing.Size(171, 13);
      this.notifyDate.TabIndex = 3;
      this.notifyDate.Text = "(Next Saturday, 28/08/2008)";
      this.notifyDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // notifyNote
      // 
      this.notifyNote.Location = new System.Drawing.Point(109, 107);
      this.notifyNote.Name = "notifyNote";
      this.notifyNote.Size = new System.Drawing.Size(171, 13);
      this.notifyNote.TabIndex = 3;
      this.notifyNote.Text = "please make a note of it.";
      this.notifyNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // notifyYears
      // 
      this.notifyYears.Location = new System.Drawing.Point(109, 130);
      this.notifyYears.Name = "notifyYears";
      this.notifyYears.Size = new System.Drawing.Size(171, 13);
      this.notifyYears.TabIndex = 3;
      this.notifyYears.Text = "(23 Years!)";
      this.notifyYears.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // NotifyDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(292, 225);
      this.ControlBox = false;
      this.Controls.Add(this.notifyYears);
      this.Controls.Add(this.notifyNote);
      this.Controls.Add(this.notifyDate);
      this.Controls.Add(this.notifyDays);
      this.Controls.Add(this.notifyEvent);
      this.Controls.Add(this.notifyAttention);
      this.Controls.Add(this.dontWarnCB);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.notifyIcon);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "NotifyDlg";
      this.Text = "NotifyDlg";
      this.Load += new System.EventHandler(this.NotifyDlg_Load);
      ((System.ComponentModel.ISupportInitialize)(this.notifyIcon)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion // Windows Form Designer generated code

    #region Private Implementation

    /// <summary>
    /// Each of these is set once in the constructor and read only in NotifyDlg_Load.
    /// </summary>
    private string m_attention;
    private string m_caption;
    private string m_note;
    private string m_years;
    private string m_dismiss;
    private string m_days;
    private string m_date;
    private eNotifyType m_nType;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox notifyIcon;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.CheckBox dontWarnCB;
    private System.Windows.Forms.Label notifyAttention;
    private System.Windows.Forms.Label notifyEvent;
    private System.Windows.Forms.Label notifyDays;
    private System.Windows.Forms.Label notifyDate;
    private System.Windows.Forms.Label notifyNote;
    private System.Windows.Forms.Label notifyYears;

    #endregion // Private Implementation

  } // class NotifyDlg
} // namespace Events
