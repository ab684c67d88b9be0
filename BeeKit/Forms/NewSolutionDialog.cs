  /*
   * Collects a solution name, description, location and code base version, prefilling the name and
   * directory from defaults. Clicking OK sets a flag that makes the next close attempt validate.
   * An empty name cancels the close with a message, and an existing file at the built path cancels
   * it unless the user answers Yes. Closes not started by OK skip these checks, and the properties
   * expose the entered values to the caller.
   */
  using System;
  using System.IO;
  using System.Windows.Forms;
  using Galmevan.BeeKit.CodeBaseAdaptation;
  using Galmevan.BeeKit.Windows.Forms.UserControls;
  using Galmevan.BeeKit.Windows.Properties;

  namespace Galmevan.BeeKit.Windows.Forms
  {
      public partial class NewSolutionDialog : DialogBase
      {
          /// <summary>
          /// Set only by the OK click and cleared on every close attempt.
          /// </summary>
          bool _closeOnOk = false;

          public NewSolutionDialog()
          {
              InitializeComponent();
              buttonOk.Click += new EventHandler(ButtonOk_Click);
              nameAndDescription.NameText = new BeeKit.Windows.Properties.Settings().DefaultSolutionFilename;
              fileLocation.LocationString = DirectoryPathsHelper.Instance.DefaultSolutionDirectory;
          }

          void ButtonOk_Click(object sender, EventArgs e)
          {
              _closeOnOk = true;
          }

          protected override void OnFormClosing(FormClosingEventArgs e)
          {
              if (_closeOnOk)
              {
                  if (string.IsNullOrEmpty(nameAndDescription.NameText))
                  {
                      UserMessage.Information(Properties.Resources.MsgFileNameEmpty);
                      e.Cancel = true;
                  }
                  else if (new FileInfo(FilePath).Exists)
                  {
                      // Any answer other than Yes keeps the dialog open so the existing file is
                      // not overwritten.
                      if (UserMessage.Warning(string.Format(Properties.Resources.MsgFileExistsOverride,nameAndDescription.NameText)) != DialogResult.Yes)
                      {
                          e.Cancel = true;
                      }
                  }
              }
              // Cleared even when the close is cancelled, so a later close by other means is not
              // validated.
              _closeOnOk = false;

              base.OnFormClosing(e);
          }

          internal string FilePath
          {
              // The extension is appended, so a name like "a.b" keeps ".b".
              get { return Path.Combine(fileLocation.LocationString, nameAndDescription.NameText + "." + Resources.GuiSolutionFileExtension); }
          }

          internal string SolutionName
          {
              get { return nameAndDescription.NameText; }
          }

          internal string SolutionDescription
          {
              get { return nameAndDescription.DescriptionText; }
          }

          internal CodeBasePoolManager.CodeBaseInfo CodeBaseInfo
          {
              get { return codeBaseVersion.CodeBaseInfo; }
          }
      }
  }
