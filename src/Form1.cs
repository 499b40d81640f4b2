/*
 * Resizes raster images by a percentage and writes each one as a JPEG into a target folder,
 * working from the source folder alone or from its whole subtree. The constructor fills the source
 * box from a one-line file beside the executable, or else from the user's Pictures folder, and
 * derives the target from it. The button runs DoScale, which validates every input and probes
 * write access. Then the folder overload of PerformScale collects the matching files and picks a
 * free output name for each. The per-file overload loads, scales through the Image overload and
 * saves. All of this runs on the UI thread, so progress controls are repainted by hand.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using System.IO;

using System.Threading;

namespace ImageManager
{

    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();

            // Clears the sample text the designer puts in the two progress boxes, so they start
            // blank.
            textBoxFileCountSoFar.Text = "";
            textBoxFileProcessSoFar.Text = "";

            // Checked is already false by default, so this assignment raises no CheckedChanged
            // event. The handler is called directly so the prefix controls start disabled.
            checkBoxRenameFiles.Checked = false;
            checkBoxRenameFiles_CheckedChanged(null, null);

            string s = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            try
            {
                // Reads the file that the folder overload of PerformScale writes after each run.
                // It is used only if it holds exactly one line naming an existing folder. If the
                // file is missing or unreadable, the error is swallowed and the Pictures folder is
                // kept.
                string[] arr = System.IO.File.ReadAllLines(Application.ExecutablePath + ".config");
                if (arr != null && arr.Length == 1)
                {
                    string dir = arr[0].Trim();
                    if (dir.Length > 0 && Directory.Exists(dir))
                        s = dir;
                }
            }
            catch
            { }

            // Setting the text raises TextChanged, which already rewrites the target text. The
            // later call with true also seeds the target dialog's start folder.
            this.textBoxSourceLocation.Text = s;
            this.folderBrowserDialog1.SelectedPath = this.textBoxSourceLocation.Text;
            
            this.AdjustTargetPath(true);            
        }

        private void buttonBrowseSource_Click(object sender, EventArgs e)
        {
            // TextChanged updates the target text as soon as the source text is set. The explicit
            // call is still needed to move the target dialog's start folder.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textBoxSourceLocation.Text = this.folderBrowserDialog1.SelectedPath;
                this.AdjustTargetPath(true);
            }
        }

        private void textBoxSourceLocation_TextChanged(object sender, EventArgs e)
        {
            // Every edit of the source box overwrites the target box, including a target the user
            // had browsed to earlier.
            this.AdjustTargetPath(false);
        }

        private void checkBoxRenameFiles_CheckedChanged(object sender, EventArgs e)
        {
            // The folder overload renames files only when the prefix is non-empty. Clearing the
            // prefix on uncheck therefore makes unchecked mean "keep original names".
            labelOutputFileNamePrefix.Enabled = checkBoxRenameFiles.Checked;

            textBoxOutputFileNamePrefix.Enabled = checkBoxRenameFiles.Checked;
            if (!textBoxOutputFileNamePrefix.Enabled)
            {
                textBoxOutputFileNamePrefix.Text = "";
            }
        }


        /// <summary>
        /// Target defaults to the source plus the folder "small", e.g. "D:\Photos\" gives "D:\Photos\small"
        /// and "/home/jane/Photos/" gives "/home/jane/Photos/small".
        /// Only when the argument is true is the target dialog's start folder updated, so typing in
        /// the source box changes just the text.
        /// </summary>
        private void AdjustTargetPath(bool includeFolderBrowser)
        {
            // Whitespace and trailing slashes are trimmed first, so "D:\Photos\" and "D:\Photos"
            // both give "D:\Photos\small".
            this.textBoxTargetLocation.Text = this.textBoxSourceLocation.Text.Trim().TrimEnd('\\','/') + Path.DirectorySeparatorChar + "small";

            if (includeFolderBrowser)
            {
                // The dialog opens at the target if it already exists, otherwise at the source.
                if (Directory.Exists(this.textBoxTargetLocation.Text))
                    this.folderBrowserDialog2.SelectedPath = this.textBoxTargetLocation.Text;
                else
                    this.folderBrowserDialog2.SelectedPath = this.textBoxSourceLocation.Text;                
            }
        }

        private void buttonBrowseTarget_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog2.ShowDialog() == DialogResult.OK)
            {
                this.textBoxTargetLocation.Text = this.folderBrowserDialog2.SelectedPath;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from validation, scanning or an individual file lands here and
                // ends the run. Output files written before the failure stay in the target folder.
                this.DoScale();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unknown Exception:\r\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// The checks run in order, and each failure shows a message and returns before any image
        /// is written.
        /// </summary>
        private void DoScale()
        {
            string sourcefolder = this.textBoxSourceLocation.Text.Trim();
            if (sourcefolder.Length <= 0)
            {
                MessageBox.Show(this, "Choose source folder", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Trailing separators are removed so "C:\Pics\" and "C:\Pics" compare equal below and
            // in PerformScale.
            sourcefolder = sourcefolder.TrimEnd('\\', '/');
            if (!Directory.Exists(sourcefolder))
            {
                MessageBox.Show(this, "Source folder is not valid", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string targetfolder = this.textBoxTargetLocation.Text.Trim();
            if (targetfolder.Length <= 0)
            {
                MessageBox.Show(this, "Choose target folder", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            targetfolder = targetfolder.TrimEnd('\\', '/');
            // The comparison ignores case, so "C:\PICS" and "c:\pics" are rejected as the same
            // folder.
            if (sourcefolder.ToLower() == targetfolder.ToLower())
            {
                MessageBox.Show(this, "Source and Target folders cannot be same", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A local path is rewritten into administrative-share form so it can be compared with
            // a UNC path to this machine. For example, "C:\Pics" on host PC1 becomes
            // "\\PC1\C$\Pics". A path that already starts with a backslash is left as it is.
            string sfc = sourcefolder;
            if (sfc[0] != '\\')
                sfc = @"\\" + Environment.MachineName + @"\" + sfc.Replace(":", "$");

            string tfc = targetfolder;
            if (tfc[0] != '\\')
                tfc = @"\\" + Environment.MachineName + @"\" + tfc.Replace(":", "$");
            
            if (sfc.ToLower() == tfc.ToLower())
            {
                MessageBox.Show(this, "Source and Target folders refer to the same locations", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            int ratio = 30;
            string ratioStr = this.textBoxSizeChangeRatio.Text.Trim().ToLower();
            try
            {
                // Non-numeric or empty text throws and is reported. A negative number such as "-5"
                // parses fine and is caught by the next check.
                ratio = Convert.ToInt32(ratioStr);
            }
            catch
            {
                MessageBox.Show(this, "Size Change Ratio must be a positive integer", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ratio <= 0)
            {
                MessageBox.Show(this, "Size Change Ratio must be a positive integer", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A ratio of 100 would produce images of unchanged dimensions, so it is rejected.
            if (ratio == 100)
            {
                MessageBox.Show(this, "Size Change Ratio is 100% which means to not apply any change!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string outputFileNamePrefix = textBoxOutputFileNamePrefix.Text.Trim();                        
            // This reports only the first forbidden character found. An empty prefix passes the
            // check.
            int indexBad = outputFileNamePrefix.IndexOfAny(new char[] { '.', '\\', '?', '!', '#', '$', '*', '/', '`', '\'', '~', '@', '&', ':', ';', '\"', ',', '{', '}', '[', ']', '(', ')', '+', '=', '<', '>' });
            if (indexBad >= 0)
            {
                MessageBox.Show(this, "Don't use the following character in the file name prefix: " + outputFileNamePrefix[indexBad], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // A ratio above 1000 makes each side more than ten times longer, so the user must
            // confirm.
            if (ratio > 1000)
            {
                if (DialogResult.Yes != MessageBox.Show(this,
                    "You are trying to enlarge the pictures more than 10 times. Are you sure?",
                    "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;
            }

            // The folder is created only after a Yes, and the target dialog then starts in the new
            // folder.
            if (!Directory.Exists(targetfolder))
            {
                if (DialogResult.Yes == MessageBox.Show(this,
                    "Target folder does not exist, do you want to create it?",
                    "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {                    
                    try
                    {
                        System.IO.Directory.CreateDirectory(targetfolder);
                    }
                    catch (Exception excp)
                    {
                        MessageBox.Show(this, "Target file couldn't be created: " + "\r\n" + excp.Message,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    this.folderBrowserDialog2.SelectedPath = targetfolder;
                }
                else
                    return;
            }

            if (!Directory.Exists(targetfolder))
            {
                MessageBox.Show(this, "Target folder is not valid", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only files count here. A target folder that holds nothing but subfolders is treated
            // as empty.
            bool isTargetEmpty = true;
            string[] arr = System.IO.Directory.GetFiles(targetfolder);
            if (arr != null && arr.Length > 0)
                isTargetEmpty = false;

            if (!isTargetEmpty)
            {
                if (DialogResult.Yes != MessageBox.Show(this, "Target folder is not empty, do you want to continue?",
                    "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;
            }


            // A uniquely named probe file tests write access. The finally block deletes it whether
            // or not the write succeeded, even when the catch returns. Errors from the delete are
            // ignored.
            string f = targetfolder + Path.DirectorySeparatorChar + "test_verify_write_access_" + Guid.NewGuid().ToString() + ".txt";
            try
            {
                System.IO.File.WriteAllLines(f, new string[] { "test: verify write access" });
            }
            catch
            {
                MessageBox.Show(this, "You don't have write access to the target folder", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                try
                {
                    System.IO.File.Delete(f);
                }
                catch
                { }
            }


            outputFileNamePrefix = textBoxOutputFileNamePrefix.Text.Trim();                        

            // Repaints the form after the dialogs close, before the long synchronous run blocks
            // the UI thread.
            this.Refresh();
            Cursor.Current = Cursors.WaitCursor;
            
            // The wait cursor stays until the run ends. PerformScale also resets the cursor before
            // showing its summary.
            this.PerformScale(sourcefolder, targetfolder, ratio, checkBoxRecursive.Checked, outputFileNamePrefix);
            
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// The delimiter goes only between elements, never after the last one. For example,
        /// ["a","b"] with "," gives "a,b", and an empty list gives "".
        /// </summary>
        private string Concat(List<string> elems, string delim)
        {
            string s = "";
            for (int i = 0; i < elems.Count; i++)
            {
                s += elems[i];
                if (i != elems.Count - 1)
                    s += delim;
            }
            return s;
        }


        /// <summary>
        /// Breadth-first walk starting with the source folder itself. Paths are trimmed and keep
        /// their case; the target path is later found among them without regard to case.
        /// </summary>
        private List<string> GetAllDirectories(string sourceFolder)
        {
            List<string> myListToBeReturned = new List<string>();

            List<string> myList = new List<string>();
            myList.Add(sourceFolder);
            while (myList.Count > 0)
            {
                // Removing from the front makes the list a queue, so each folder appears before
                // its subfolders.
                string folder = myList[0];
                myList.RemoveAt(0);
                myListToBeReturned.Add(folder.Trim());

                // If a folder cannot be listed, the exception aborts the whole scan and reaches
                // the message in button1_Click.
                string[] arr = System.IO.Directory.GetDirectories(folder);
                if (arr != null && arr.Length > 0)
                {
                    myList.AddRange(arr);
                }
            }

            return myListToBeReturned;
        }

        public void PerformScale(string sourceFolder, string targetFolder, int ratio, bool isRecursive, string outputFileNamePrefix)
        {
            List<string> arrRelevantSubfolders = new List<string>();
            if (isRecursive)
                arrRelevantSubfolders = this.GetAllDirectories(sourceFolder);
            else
                arrRelevantSubfolders.Add(sourceFolder.Trim());

            // Drops the target folder from the scan so files already in it are not resized again.
            // Only the target itself is dropped, not its subfolders. A match is found because
            // DoScale passes paths without trailing separators and subfolder paths are built from
            // the source.
            int indexTargetFolder = arrRelevantSubfolders.FindIndex(delegate(string d) { return string.Compare(d, targetFolder.Trim(), true) == 0; });
            if (indexTargetFolder >= 0)
                arrRelevantSubfolders.RemoveAt(indexTargetFolder);

            
            List<string> myFilesToProcess = new List<string>();
            for (int j = 0; j < arrRelevantSubfolders.Count; j++)
            {
                string s = arrRelevantSubfolders[j];

                // Files are gathered folder by folder and, within a folder, in this pattern order.
                // That order decides the auto-numbering below.
                string[] extensions = new string[] {
                    "*.bmp", "*.dib",
                    "*.jpg", "*.jpeg", "*.jpe", "*.jfif",
                    "*.gif",
                    "*.tif", "*.tiff",
                    "*.png"
                };
                string[] arr = System.IO.Directory.GetFiles(s);
                foreach (string ext in extensions)
                {
                    string wanted = ext.Substring(1);
                    foreach (string file in arr)
                    {
                        // Extensions match without case. A file matched by more than one pattern
                        // is added once. A three-letter pattern such as "*.jpe" also matches
                        // longer extensions like ".jpeg".
                        string e = Path.GetExtension(file).ToLower();
                        if ((e == wanted || (wanted.Length == 4 && e.StartsWith(wanted))) && !myFilesToProcess.Contains(file))
                            myFilesToProcess.Add(file);
                    }
                }   
                           
            }

            // With no matching files, Maximum is 0, the loop is skipped and the summary reports 0.
            this.progressBar1.Value = 0;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = myFilesToProcess.Count;

            for (int i = 0; i < myFilesToProcess.Count; i++)
            {                
                FileInfo f = new FileInfo(myFilesToProcess[i]);

                // The base name without its extension is kept as the output name unless a prefix
                // replaces it.
                string newfilenamewithoutext = f.Name.Substring(0, f.Name.Length - f.Extension.Length);

                if (!string.IsNullOrEmpty(outputFileNamePrefix))
                {
                    // The counter is zero-padded to the width of the total count. For example,
                    // file 7 of 976 with prefix "trip" becomes "trip007".
                    string s = (i+1).ToString();
                    while (s.Length < myFilesToProcess.Count.ToString().Length)
                    {
                        s = "0" + s;
                    }
                    newfilenamewithoutext = outputFileNamePrefix + s;
                }

                // Every output is saved as .jpg, so "a.png" and "a.bmp" in one folder both aim at
                // "a.jpg", as do files with the same name in different subfolders.
                string newfilename = newfilenamewithoutext + ".jpg";
                string targetfilepath = targetFolder + Path.DirectorySeparatorChar + newfilename;                

                // On a clash, "_" is appended and numbering starts at 2. If "a.jpg" exists, the
                // output becomes "a_2.jpg", then "a_3.jpg" if that is also taken. Files left from
                // earlier runs count as clashes too.
                if (System.IO.File.Exists(targetfilepath))
                    newfilenamewithoutext += "_";
                int counter = 1;
                while (System.IO.File.Exists(targetfilepath))                
                {
                    newfilename = newfilenamewithoutext + (++counter).ToString() + ".jpg";
                    targetfilepath = targetFolder + Path.DirectorySeparatorChar + newfilename;                    
                }


                this.PerformScale(myFilesToProcess[i], targetfilepath, ratio);

                // The loop blocks the message pump, so the progress controls are refreshed
                // explicitly after each file. The short sleep follows each refresh.
                this.progressBar1.Value = i+1;
                this.textBoxFileCountSoFar.Text = (i + 1).ToString() + "/" + myFilesToProcess.Count.ToString();
                this.textBoxFileProcessSoFar.Text = f.Name + " => " + newfilename;
                this.progressBar1.Refresh();
                this.textBoxFileCountSoFar.Refresh();
                this.textBoxFileProcessSoFar.Refresh();
                Thread.Sleep(5);
            }

            Cursor.Current = Cursors.Default;
            MessageBox.Show(this, myFilesToProcess.Count.ToString() + " image file(s) have been resized successfully",
                "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);


            // The progress display is reset only after the user dismisses the summary.
            this.progressBar1.Value = 0;
            this.textBoxFileCountSoFar.Text = "";
            this.textBoxFileProcessSoFar.Text = "";



            try
            {
                // Saves the source folder for the constructor to load on the next start. A failed
                // write is ignored.
                System.IO.File.WriteAllLines(Application.ExecutablePath + ".config", new string[] { sourceFolder });
            }
            catch
            { }
        }


        ///<summary>
        ///Standard raster image width and height Resizer using the GDI+ library.
        ///</summary>
        public void PerformScale(string inputFile, string outputFile, int ratio)
        {
            //original image; disposing it releases the file lock that Image.FromFile holds,
            //also when scaling or saving throws
            using (Image originalIMG = Image.FromFile(inputFile))
            using (Bitmap modifiedIMG = this.PerformScale(originalIMG, ratio))
            {
                // The output is always JPEG with the default encoder settings, whatever the input
                // format was.
                modifiedIMG.Save(outputFile, ImageFormat.Jpeg);
            }
        }


        public Bitmap PerformScale(Image imgPhoto, int ratio)
        {
            // The percentage becomes a factor, so 30 gives 0.3 and 250 gives 2.5.
            float myratio = (float)ratio / 100;
            
            int originalwidth = imgPhoto.Width;
            int originalheight = imgPhoto.Height;


            //These are for positioning or editting image.
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;


            // Casting truncates the result. For example, a 4000×3000 image at 30 gives 1200×900,
            // and a 333-pixel side gives 99. A result of 0 makes the Bitmap constructor throw, and
            // that ends the run.
            int width = (int)(originalwidth * myratio);
            int height = (int)(originalheight * myratio);            

            //produce bitmap at final dimension
            Bitmap imgPhoto2 = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            //get resolutions into the final image, when the source has one
            if (imgPhoto.HorizontalResolution > 0 && imgPhoto.VerticalResolution > 0)
                imgPhoto2.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

            //output image
            Graphics grPhoto = Graphics.FromImage(imgPhoto2);
            // High-quality bicubic interpolation is used for the resampling.
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // The source and destination rectangles both start at 0,0, so the whole source is
            // stretched onto the whole new bitmap.
            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, width, height),
               new Rectangle(sourceX, sourceY, originalwidth, originalheight),
               GraphicsUnit.Pixel);

            // Only the Graphics object is released here. The caller owns the returned bitmap and
            // must dispose it.
            grPhoto.Dispose();
            return imgPhoto2;
        }
    }
}
