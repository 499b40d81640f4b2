/*
 * Drives the bulk image resize window end to end and checks what it shows and what it writes to
 * disk. Each test builds a fresh temporary folder tree, starts one or more windows with Start, and
 * sets their controls by name through Get. Button presses that open modal windows run inside
 * Answering, which presses a chosen button on each window and returns the texts it saw. The shared
 * remember file is saved in the constructor and put back in Dispose, and the test run is serial
 * because every test uses that file and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImageManager.Tests
{
    // Drives Form1 as a person would, under Mono and Xvfb: fills and ticks its controls, presses its
    // buttons, answers its modal windows and reads what it writes to disk.
    public class Form1Tests : IDisposable
    {
        // The program keeps its remembered folder beside its executable; under the test host that
        // is the host's own file, which is put back after each test.
        readonly string rememberFile = Application.ExecutablePath + ".config";
        /// <summary>
        /// Holds the remember file's bytes, or stays null when the file did not exist, so that
        /// Dispose deletes the file rather than writing it back.
        /// </summary>
        readonly byte[] rememberSaved;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and Dispose
        /// deletes it with everything under it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "imt-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every window shown by Start is listed here so Dispose can close it, including the second
        /// windows some tests open.
        /// </summary>
        readonly List<Form> forms = new List<Form>();

        public Form1Tests()
        {
            if (File.Exists(rememberFile))
                rememberSaved = File.ReadAllBytes(rememberFile);
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            foreach (Form f in forms)
                f.Dispose();
            if (rememberSaved != null)
                File.WriteAllBytes(rememberFile, rememberSaved);
            else
                File.Delete(rememberFile);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Registers the new window for disposal before showing it.
        /// </summary>
        Form1 Start()
        {
            Form1 form = new Form1();
            forms.Add(form);
            form.Show();
            return form;
        }

        /// <summary>
        /// Looks only at the window's direct children and casts by name, so a nested control would
        /// not be found this way.
        /// </summary>
        static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        // Runs the action while every modal window it opens is answered: the window's text is
        // recorded (a message box's message, else its caption) and its button "answer" (or "OK"
        // where it has none) is pressed.
        static List<string> Answering(string answer, Action action)
        {
            // Texts are recorded in the order the windows are answered, which is the order the
            // assertions compare against.
            List<string> texts = new List<string>();
            // A pressed window can still be open on the next 20 ms tick; this list stops it from
            // being recorded or pressed twice.
            List<Form> answered = new List<Form>();
            // This Windows Forms timer ticks through the message loop, and the loop that a modal
            // window runs keeps it ticking while the action waits for that window to close.
            Timer timer = new Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                foreach (Form f in OpenForms())
                {
                    if (!f.Modal || answered.Contains(f))
                        continue;
                    answered.Add(f);
                    // A window with a private instance field of this name has its field value
                    // recorded as the message; any other modal window has its caption recorded.
                    FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    texts.Add(message != null ? (string)message.GetValue(f) : f.Text);
                    Button pressed = null;
                    // A button whose text matches the answer is taken wherever it appears; "OK" is
                    // taken only while nothing has been chosen yet. Ampersand mnemonics are
                    // stripped first, so "&Yes" matches "Yes".
                    foreach (Control c in All(f))
                        if (c is Button && (c.Text.Replace("&", "") == answer || (pressed == null && c.Text.Replace("&", "") == "OK")))
                            pressed = (Button)c;
                    pressed.PerformClick();
                }
            };
            timer.Start();
            // The finally block stops the timer even when the action throws, so it cannot answer
            // windows in a later test.
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        static List<Form> OpenForms()
        {
            // Copies the open windows into a list, so pressing a button that closes one does not
            // change the collection the tick is walking.
            List<Form> open = new List<Form>();
            foreach (Form f in Application.OpenForms)
                open.Add(f);
            return open;
        }

        /// <summary>
        /// Walks depth first and yields each parent before its children, so buttons placed inside
        /// panels are still found.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        string Folder(params string[] parts)
        {
            string path = dir;
            foreach (string p in parts)
                path = Path.Combine(path, p);
            // Creating a folder that already exists does nothing, so a path can be requested
            // twice, as with "Photos" and then "Photos", "small".
            Directory.CreateDirectory(path);
            return path;
        }

        static void SaveImage(string path, int width, int height, ImageFormat format)
        {
            using (Bitmap b = new Bitmap(width, height))
                b.Save(path, format);
        }

        static Size SizeOf(string path)
        {
            // Disposing the image releases the file, so the test's folder can be deleted
            // afterwards.
            using (Image i = Image.FromFile(path))
                return i.Size;
        }

        static string[] Names(string folder)
        {
            string[] names = Directory.GetFileSystemEntries(folder);
            for (int i = 0; i < names.Length; i++)
                names[i] = Path.GetFileName(names[i]);
            // Ordinal order puts capitals first, so "IMG0245.jpg" sorts before "a.jpg" in the
            // expected arrays.
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        [Fact]
        public void Start_ShowsRememberedFolderElseMyPictures()
        {
            string photos = Folder("Photos");
            File.WriteAllLines(rememberFile, new string[] { photos });
            Form1 form = Start();
            Assert.Equal("Bulk Image Resize Manager", form.Text);
            Assert.Equal(photos, Get<TextBox>(form, "textBoxSourceLocation").Text);
            Assert.Equal(Path.Combine(photos, "small"), Get<TextBox>(form, "textBoxTargetLocation").Text);
            Assert.False(Get<Label>(form, "labelOutputFileNamePrefix").Enabled);
            Assert.False(Get<TextBox>(form, "textBoxOutputFileNamePrefix").Enabled);

            // Points the remember file at a folder that does not exist; the next window is
            // expected to fall back to My Pictures.
            File.WriteAllLines(rememberFile, new string[] { Path.Combine(dir, "gone") });
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
                Get<TextBox>(Start(), "textBoxSourceLocation").Text);
        }

        [Fact]
        public void TypingSource_TargetFollows()
        {
            Form1 form = Start();
            // The spaces and trailing slash are expected to be dropped, giving the source plus
            // "/small" with no doubled slash.
            Get<TextBox>(form, "textBoxSourceLocation").Text = " /home/jane/Photos/ ";
            Assert.Equal("/home/jane/Photos/small", Get<TextBox>(form, "textBoxTargetLocation").Text);
        }

        [Fact]
        public void BrowseSource_OkSetsSourceAndTarget()
        {
            string photos = Folder("Photos");
            File.WriteAllLines(rememberFile, new string[] { photos });
            Form1 form = Start();
            // The typed text is expected to be replaced by the remembered folder once the folder
            // dialog is accepted with OK.
            Get<TextBox>(form, "textBoxSourceLocation").Text = "typed";
            Answering("OK", delegate { Get<Button>(form, "buttonBrowseSource").PerformClick(); });
            Assert.Equal(photos, Get<TextBox>(form, "textBoxSourceLocation").Text);
            Assert.Equal(Path.Combine(photos, "small"), Get<TextBox>(form, "textBoxTargetLocation").Text);
        }

        [Fact]
        public void BrowseTarget_OkSetsTarget()
        {
            string photos = Folder("Photos");
            File.WriteAllLines(rememberFile, new string[] { photos });
            Form1 form = Start();
            Answering("OK", delegate { Get<Button>(form, "buttonBrowseTarget").PerformClick(); });
            Assert.Equal(photos, Get<TextBox>(form, "textBoxTargetLocation").Text);
        }

        [Fact]
        public void RenameOption_EnablesPrefixAndClearsItWhenUnticked()
        {
            Form1 form = Start();
            CheckBox rename = Get<CheckBox>(form, "checkBoxRenameFiles");
            TextBox prefix = Get<TextBox>(form, "textBoxOutputFileNamePrefix");
            rename.Checked = true;
            Assert.True(prefix.Enabled);
            Assert.True(Get<Label>(form, "labelOutputFileNamePrefix").Enabled);
            // Unticking is expected to empty the prefix as well as disable it.
            prefix.Text = "jane";
            rename.Checked = false;
            Assert.False(prefix.Enabled);
            Assert.Equal("", prefix.Text);
        }

        [Fact]
        public void ChangeImageSize_ResizesEveryImageIntoTarget()
        {
            string photos = Folder("Photos");
            string small = Folder("Photos", "small");
            using (Bitmap b = new Bitmap(200, 100))
            {
                // The expected output, 60x30, follows the pixel size no matter what resolution is
                // set here.
                b.SetResolution(300, 300);
                b.Save(Path.Combine(photos, "IMG0245.JPG"), ImageFormat.Jpeg);
            }
            SaveImage(Path.Combine(photos, "a.jpg"), 100, 50, ImageFormat.Jpeg);
            SaveImage(Path.Combine(photos, "c.bmp"), 50, 100, ImageFormat.Bmp);
            SaveImage(Path.Combine(Folder("Photos", "Sub"), "b.png"), 10, 20, ImageFormat.Png);
            // A file that is not an image is expected to be left out of the count.
            File.WriteAllText(Path.Combine(photos, "notes.txt"), "not an image");
            // An image already in the target, under a name a source file will produce; it is
            // expected to keep its 7x7 size while the new output becomes "a_2.jpg".
            SaveImage(Path.Combine(small, "a.jpg"), 7, 7, ImageFormat.Jpeg);

            Form1 form = Start();
            Get<TextBox>(form, "textBoxSourceLocation").Text = photos;
            List<string> texts = Answering("Yes", delegate { Get<Button>(form, "button1").PerformClick(); });

            // The count is 4: the three images in Photos plus "b.png" from Sub, with notes.txt and
            // the image already in "small" left out.
            Assert.Equal(new string[] { "Target folder is not empty, do you want to continue?",
                "4 image file(s) have been resized successfully" }, texts.ToArray());
            // Every output is expected to be a ".jpg", with lowercase extensions such as
            // "IMG0245.JPG" becoming "IMG0245.jpg", and "b.jpg" from Sub placed directly in the
            // target with no subfolder.
            Assert.Equal(new string[] { "IMG0245.jpg", "a.jpg", "a_2.jpg", "b.jpg", "c.jpg" }, Names(small));
            // The expected sizes are 30% of each source side: 200x100 gives 60x30, 100x50 gives
            // 30x15 and 10x20 gives 3x6.
            Assert.Equal(new Size(60, 30), SizeOf(Path.Combine(small, "IMG0245.jpg")));
            Assert.Equal(new Size(7, 7), SizeOf(Path.Combine(small, "a.jpg")));
            Assert.Equal(new Size(30, 15), SizeOf(Path.Combine(small, "a_2.jpg")));
            Assert.Equal(new Size(3, 6), SizeOf(Path.Combine(small, "b.jpg")));
            Assert.Equal(new Size(15, 30), SizeOf(Path.Combine(small, "c.jpg")));
            // Checks that nothing was written outside Photos and that no source file was moved or
            // deleted.
            Assert.Equal(new string[] { "Photos" }, Names(dir));
            Assert.Equal(new string[] { "IMG0245.JPG", "Sub", "a.jpg", "c.bmp", "notes.txt", "small" }, Names(photos));
        }

        [Fact]
        public void ChangeImageSize_RenamesWithPaddedNumbersAndSkipsSubfoldersWhenNotRecursive()
        {
            string photos = Folder("Photos");
            for (int i = 0; i < 10; i++)
                SaveImage(Path.Combine(photos, i + ".png"), 20, 20, ImageFormat.Png);
            SaveImage(Path.Combine(Folder("Photos", "Sub"), "sub.png"), 20, 20, ImageFormat.Png);
            // The target is not created here, so the run is expected to ask to create it and the
            // answer "Yes" lets it go on.
            string target = Path.Combine(dir, "out");

            Form1 form = Start();
            Get<TextBox>(form, "textBoxSourceLocation").Text = photos;
            Get<TextBox>(form, "textBoxTargetLocation").Text = target;
            Get<CheckBox>(form, "checkBoxRecursive").Checked = false;
            Get<CheckBox>(form, "checkBoxRenameFiles").Checked = true;
            Get<TextBox>(form, "textBoxOutputFileNamePrefix").Text = "jane";
            List<string> texts = Answering("Yes", delegate { Get<Button>(form, "button1").PerformClick(); });

            Assert.Equal(new string[] { "Target folder does not exist, do you want to create it?",
                "10 image file(s) have been resized successfully" }, texts.ToArray());
            // Ten files are expected to be named with the prefix and a two-digit number from 01 to
            // 10, and sub.png is expected to be skipped while recursion is off.
            Assert.Equal(new string[] { "jane01.jpg", "jane02.jpg", "jane03.jpg", "jane04.jpg", "jane05.jpg",
                "jane06.jpg", "jane07.jpg", "jane08.jpg", "jane09.jpg", "jane10.jpg" }, Names(target));
        }

        [Fact]
        public void ChangeImageSize_InputChecksAnswerAndWriteNothing()
        {
            string photos = Folder("Photos");
            SaveImage(Path.Combine(photos, "a.png"), 20, 20, ImageFormat.Png);
            Form1 form = Start();
            TextBox source = Get<TextBox>(form, "textBoxSourceLocation");
            TextBox target = Get<TextBox>(form, "textBoxTargetLocation");
            TextBox ratio = Get<TextBox>(form, "textBoxSizeChangeRatio");
            TextBox prefix = Get<TextBox>(form, "textBoxOutputFileNamePrefix");
            Action press = delegate { Get<Button>(form, "button1").PerformClick(); };

            // Each press below is expected to stop at exactly one window; once one check passes,
            // the next line sets up input for the following check.
            source.Text = " ";
            Assert.Equal(new string[] { "Choose source folder" }, Answering("OK", press).ToArray());
            source.Text = Path.Combine(dir, "missing");
            Assert.Equal(new string[] { "Source folder is not valid" }, Answering("OK", press).ToArray());
            source.Text = photos;
            // A trailing slash is expected not to make the two folders count as different.
            target.Text = photos + "/";
            Assert.Equal(new string[] { "Source and Target folders cannot be same" }, Answering("OK", press).ToArray());
            target.Text = Path.Combine(photos, "small");
            foreach (string bad in new string[] { "abc", "0" })
            {
                ratio.Text = bad;
                Assert.Equal(new string[] { "Size Change Ratio must be a positive integer" }, Answering("OK", press).ToArray());
            }
            ratio.Text = "100";
            Assert.Equal(new string[] { "Size Change Ratio is 100% which means to not apply any change!" }, Answering("OK", press).ToArray());
            ratio.Text = "30";
            Get<CheckBox>(form, "checkBoxRenameFiles").Checked = true;
            prefix.Text = "a.b";
            Assert.Equal(new string[] { "Don't use the following character in the file name prefix: ." }, Answering("OK", press).ToArray());
            // An empty prefix with renaming ticked is expected to pass the checks, and the run
            // then stops at the question about creating the target.
            prefix.Text = "";
            // Answering "No" is expected to write nothing; the next two lines check that no target
            // folder appeared and Photos still holds only its one source file.
            Assert.Equal(new string[] { "Target folder does not exist, do you want to create it?" }, Answering("No", press).ToArray());
            Assert.Equal(new string[] { "Photos" }, Names(dir));
            Assert.Equal(new string[] { "a.png" }, Names(photos));
        }

        [Fact]
        public void ChangeImageSize_RemembersSourceForNextStart()
        {
            string photos = Folder("Photos");
            SaveImage(Path.Combine(photos, "a.png"), 20, 20, ImageFormat.Png);
            Form1 form = Start();
            Get<TextBox>(form, "textBoxSourceLocation").Text = photos;
            Answering("Yes", delegate { Get<Button>(form, "button1").PerformClick(); });
            // A new window started after a completed run is expected to open on the source folder
            // that run used.
            Assert.Equal(photos, Get<TextBox>(Start(), "textBoxSourceLocation").Text);
        }
    }
}
