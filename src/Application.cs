/*
 * Holds the session state for the editor. This state is the current model, the current file name
 * and folder, a dirty flag, a bounded undo and redo history, and a bounded list of recently opened
 * files. The parameterless Construct builds the empty state. The three-argument overload also
 * derives the folder and a configuration file name from the executable path and then calls
 * LoadXml. Every push duplicates its IApplicationData snapshot, and each pop returns a duplicate,
 * so callers never hold an object that is still stored on a stack. The dialog helpers record the
 * chosen file in CurrentFileName or CurrentPath, and the static helpers split paths on the directory separator
 * and dots. ExportToExcel writes the model's options and CSV data and launches the spreadsheet
 * program it finds in the registry, while SaveImage renders the model to a bitmap sized to the
 * objects' extents.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Dcide
{
    /// <summary>
    /// This class serves as the application object from which all
    /// other objects are created.  It implements all of the methods
    /// described by the IApplication interface.
    /// </summary>
    public class Application : IApplication
    {
        // The maximum number of undos available to the
        // user.
        private const int UNDO_STACK_SIZE = 10;

        // The maximum number of redos available to the
        // user.
        private const int REDO_STACK_SIZE = 10;

        // The maximum number of recent files available to the
        // user.
        private const int RECENT_FILES_STACK_SIZE = 10;

        // The class name.
        private const string CLASS_NAME = "Application";

        // The property names for this class.
        private const string PROPERTY_CURRENTPATH = "CurrentPath";
        /// <summary>
        /// These names are the XML element names for the configuration. Construct(XmlElement) reads
        /// all three, but AddPropertiesXml writes only CurrentPath and RecentFileName elements.
        /// </summary>
        private const string PROPERTY_CURRENTFILENAME = "CurrentFileName";
        private const string PROPERTY_RECENTFILENAME = "RecentFileName";

        // This string contains the filter for the save and open dialogs.
        public const string FILE_FILTER = "Model (*.mod)|*.mod|All Files (*.*)|*.*";

        // This string contains the filter for the excel save dialogs.
        public const string FILE_FILTER_EXCEL = "Comma Separated Value (*.csv)|*.csv|All Files (*.*)|*.*";

        /// <summary>
        /// SaveImage uses this filter, so its save dialog lists only the single bitmap entry.
        /// </summary>
        public const string FILE_FILTER_IMAGE = "Bitmap (*.bmp)|*.bmp";

        // Application name, revision, path, and configuration file name.
        // Read from the command line.
        private string applicationConfigFileName;
        /// <summary>
        /// The three-argument Construct sets the name and revision from its arguments and derives
        /// the path from the executable path. The parameterless Construct leaves all of them empty.
        /// </summary>
        private string applicationName;
        private string applicationPath;
        private string applicationRevision;

        // The current filename.
        private string currentFileName;

        // The current path.
        private string currentPath;

        // This flag is set when the file has changed since it
        // was saved or opened.
        private bool dirty;

        // This enum represents the state of the application.
        private ApplicationState state;

        // The current model object.
        private Model model;

        // This is the stack of the most recently opened files.
        private string[] recentFileStack;
        /// <summary>
        /// This is the index of the newest entry in recentFileStack, with -1 meaning the list is
        /// empty. Entries run from oldest at index 0 up to newest at this index.
        /// </summary>
        private int recentFilesTos;

        // This is the stack of the changes for undo.
        private IApplicationData[] undoStack;
        /// <summary>
        /// This is the index of the most recent snapshot, with -1 meaning empty. The entry at this
        /// index is treated as the current state, so undoing returns the entry beneath it.
        /// </summary>
        private int undoTos;

        // This is the stack of the changes for redo.
        private IApplicationData[] redoStack;
        /// <summary>
        /// This is the index of the most recent snapshot on the redo stack, with -1 meaning empty.
        /// </summary>
        private int redoTos;

        // This serves as the default constructor for the Application
        // Object.
        public Application()
        {
            // Construct this object.
            Construct();
        }

        // This serves as the alternate constructor for the Application
        // Object.
        public Application(string applicationName, string applicationRevision,
                          string applicationExecutionPath)
        {
            // Construct this object.
            Construct(applicationName, applicationRevision, applicationExecutionPath);
        }

        // This method constructs the member variables and state.
        public virtual void Construct()
        {
            // Construct the variables.
            applicationConfigFileName = "";
            // Every field is reset here, so calling Construct again also discards the model, the
            // history and the recent files.
            applicationName = "";
            applicationPath = "";
            applicationRevision = "";
            currentFileName = "";
            currentPath = "";
            dirty = false;
 
            // Each Construct call starts from a fresh, empty model.
            model = new Model();

            // Setup the recent file stack.
            recentFileStack = new string[RECENT_FILES_STACK_SIZE];
            // A top index of -1 marks the list as empty, and RecentFilesStackCount reports tos +
            // 1.
            recentFilesTos = -1;

            // Setup the undo stack.
            undoStack = new IApplicationData[UNDO_STACK_SIZE];
            undoTos = -1;

            // Setup the redo stack.
            redoStack = new IApplicationData[REDO_STACK_SIZE];
            // The redo stack starts empty in the same way as the undo stack.
            redoTos = -1;

            // Set the initial state.
            state = ApplicationState.Initial;
        }

        // This method constructs the member variables and state
        // and sets the variables according to the passed parameters.
        public virtual void Construct(string applicationName, string applicationRevision,
                          string applicationExecutionPath)
        {
            // Construct the application object.
            Construct();

            // Set the application name and path.
            this.applicationName = applicationName;
            // The name and revision are stored only after Construct() has blanked them, so the
            // order of these steps matters.
            this.applicationRevision = applicationRevision;

            // Construct the application path and the application config filenames.
            applicationPath = GetPath(applicationExecutionPath);
            // The configuration file name comes from ChangeExtension, which replaces only the text
            // after the last dot of the executable path.
            applicationConfigFileName = ChangeExtension(applicationExecutionPath, "xml");

            // Load application configuration data.
            LoadXml(applicationConfigFileName);
        }

        // This method takes an existing XML element and allows the application
        // object to parse the corresponding data.
        public virtual void Construct(XmlElement element)
        {
            // Each child node is cast to XmlElement by the foreach. The element must therefore
            // contain only element children, and any unrecognised names are skipped.
            foreach (XmlElement tempElement in element.ChildNodes)
            {
                switch (tempElement.Name)
                {
                    // Order matters here. The CurrentFileName setter also overwrites CurrentPath
                    // with that file's folder, so whichever of the two appears later in the
                    // document decides the path.
                    case PROPERTY_CURRENTPATH:
                        CurrentPath = tempElement.InnerText;
                        break;

                    case PROPERTY_CURRENTFILENAME:
                        CurrentFileName = tempElement.InnerText;
                        break;

                    case PROPERTY_RECENTFILENAME:
                        // Entries are pushed in document order. AddPropertiesXml writes newest
                        // first, so on reading back, the entry written first ends up at the bottom
                        // of the stack. Duplicates are ignored, and beyond ten entries the oldest
                        // pushed is dropped.
                        PushRecentFilesStack(tempElement.InnerText);
                        break;
                }
            }
        }

        // These properties provide access to member variables.
        public string ApplicationName { get { return applicationName; }
                                        set { applicationName = value; }}
        public string ApplicationPath { get { return applicationPath; }
                                        set { applicationPath = value; }}
        public string ApplicationRevision { get { return applicationRevision; }
                                        set { applicationRevision = value; }}
        public string CurrentFileName { get { return currentFileName; }
                                        // Setting the file name also moves CurrentPath to its
                                        // folder. For example, "C:\Models\a.mod" sets CurrentPath
                                        // to "C:\Models".
                                        set { currentFileName = value; CurrentPath = GetPath(value); }}
        public string CurrentPath { get { return currentPath; }
                                    set {
                                        // One trailing separator is trimmed, so "C:\Models\" is
                                        // stored as "C:\Models". This matters because the save
                                        // dialogs append the separator plus a name themselves. A null value
                                        // throws NullReferenceException at EndsWith.
                                        if (value.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                            currentPath = value.Substring(0, value.Length - 1);
                                        else
                                            currentPath = value;
                                    }}
        public bool Dirty { get { return dirty; } set { dirty = value; } }
        public Model Model { get { return model; } set { model = value; } }
        /// <summary>
        /// The getter returns the backing array itself. Only indexes 0 through
        /// RecentFilesStackCount - 1 are meaningful, because RemoveRecentFile does not clear the
        /// slots it vacates.
        /// </summary>
        public string[] RecentFileStack { get { return recentFileStack ; } }
        public int RecentFilesStackCount { get { return recentFilesTos + 1; } }
        public int RedoStackCount { get { return redoTos + 1; } }
        public ApplicationState State { get { return state; } set { state = value; } }
        /// <summary>
        /// This returns the top index rather than the snapshot count. PopUndoStack hands back the
        /// snapshot beneath the top, so this is the number of undos that can return a state: one
        /// snapshot gives 0, and an empty stack gives -1.
        /// </summary>
        public int UndoStackCount { get { return undoTos; } }

        // This method is used when saving the application to XML.  It
        // adds additional xml elements to the application node.
        public virtual void AddPropertiesXml(XmlDocument doc, XmlNode node)
        {
            // Create the elements.
            XmlElement tempElement = null;
            // Only the folder and the recent files are written. The current file name is not
            // persisted by this method.
            tempElement = doc.CreateElement(PROPERTY_CURRENTPATH);
            tempElement.InnerText = CurrentPath;
            node.AppendChild(tempElement);

            // The recent files are written from the newest down to the oldest.
            for (int i = recentFilesTos; i >= 0; i--)
            {
                tempElement = doc.CreateElement(PROPERTY_RECENTFILENAME);
                tempElement.InnerText = recentFileStack[i];
                node.AppendChild(tempElement);
            }
        }

        // This method allows the user to write this object to an
        // xml node.
        public void CreateXml(XmlDocument doc, XmlNode node)
        {
            // Append this element to the passed node.
            node.AppendChild(CreateXml(doc));
        }

        // This method is used to instruct the class to build the xml
        // element that defines this object.
        public XmlElement CreateXml(XmlDocument doc)
        {
            // Create the element for the expression.
            XmlElement element = doc.CreateElement(CLASS_NAME);

            // Append the property elements.
            AddPropertiesXml(doc, element);

            // Return the element.
            return element;
        }

        // This method is used to take the object and stream it to disk
        // in xml format.
        public void SaveXml()
        {
            // Save the class to the default application configuration xml file.
            SaveXml(applicationConfigFileName);
        }

        // This method is used to take the object and stream it to disk
        // in xml format.
        public void SaveXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "", ""));
            doc.AppendChild(CreateXml(doc));
            doc.Save(fileName);
        }

        // This method is used to allow the user to restore the object from
        // an xml file on disk.
        public void LoadXml()
        {
            // Load the class from the default application configuration xml file.
            LoadXml(applicationConfigFileName);
        }

        // This method is used to allow the user to restore the object from
        // an xml file on disk.
        public void LoadXml(string fileName)
        {
            // There is no configuration file before the first exit.
            if (!File.Exists(fileName))
                return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            Construct((XmlElement)doc.LastChild);
        }

        // This method brings up a open file dialog.
        public string AcquireOpenFileName(string caption, string initialFileName,
            string fileFilter)
        {
            // The method returns "" when the user cancels. Otherwise it returns the chosen file
            // and stores it in CurrentFileName, which also updates CurrentPath.
            OpenFileDialog fdlg = new OpenFileDialog();

            // The caption, initial name and filter must not be null, because .Length is read on
            // each. An empty string keeps the dialog's default.
            if (caption.Length > 0)
                fdlg.Title = caption;

            // With no initial name, the file name box is seeded with the current folder.
            if (initialFileName.Length > 0)
                fdlg.FileName = initialFileName;
            else
                fdlg.FileName = CurrentPath;

            if (fileFilter.Length > 0)
                fdlg.Filter = fileFilter;
            else
                fdlg.Filter = "All Files (*.*)|*.*";

            // Only Cancel is tested, so any other dialog result is treated as accepting the file.
            if (fdlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return "";
            else
            {
                // Set the CurrentFileName.
                CurrentFileName = fdlg.FileName;

                // Return the filename.
                return fdlg.FileName;
            }
        }

        // This method brings up a save file dialog.
        public string AcquireSaveFileName(string caption, string initialFileName,
                                   string defaultFileName,
                                   string fileFilter)
        {
            // Invoke the save file dialog.
            SaveFileDialog sdlg = new SaveFileDialog();

            // All three string parameters except defaultFileName must not be null, since their
            // Length is read.
            if (caption.Length > 0)
                sdlg.Title = caption;

            // An explicit initial name takes precedence, and the dialog is then left to choose its
            // own starting folder.
            if (initialFileName.Length > 0)
                sdlg.FileName = initialFileName;
            else
            {
                // The default name is placed in the current folder, which has no trailing
                // separator. For example, CurrentPath "C:\Models" with "Plan.mod" gives
                // "C:\Models\Plan.mod". When CurrentPath is empty, the name becomes "\Plan.mod".
                sdlg.InitialDirectory = CurrentPath;
                sdlg.FileName = CurrentPath + Path.DirectorySeparatorChar + defaultFileName;
            }

            if (fileFilter.Length > 0)
                sdlg.Filter = fileFilter;
            else
                sdlg.Filter = "All Files (*.*)|*.*";

            // Accepting a file makes it the current file, and CurrentPath follows it through the
            // setter.
            if (sdlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return "";
            else
            {
                // Set the CurrentFileName.
                CurrentFileName = sdlg.FileName;

                // Return the filename.
                return sdlg.FileName;
            }
        }

        // This method brings up a save file dialog, but does not update the filename or path.
        public string AcquireSaveFileNameNoUpdateFileName(string caption, string initialFileName,
                                   string defaultFileName,
                                   string fileFilter)
        {
            // Invoke the save file dialog.
            SaveFileDialog sdlg = new SaveFileDialog();

            // This variant is used for exports. It leaves CurrentFileName pointing at the model
            // file and only moves CurrentPath to the folder the user picked.
            if (caption.Length > 0)
                sdlg.Title = caption;

            // The initial-name handling is the same as in AcquireSaveFileName.
            if (initialFileName.Length > 0)
                sdlg.FileName = initialFileName;
            else
            {
                // Starting in the current folder lets repeated exports open where the last one was
                // saved.
                sdlg.InitialDirectory = CurrentPath;
                sdlg.FileName = CurrentPath + Path.DirectorySeparatorChar + defaultFileName;
            }

            // When no filter is passed, the dialog falls back to a single "All Files" entry.
            if (fileFilter.Length > 0)
                sdlg.Filter = fileFilter;
            else
                sdlg.Filter = "All Files (*.*)|*.*";

            // On acceptance, only the folder is recorded, through GetPath and the CurrentPath
            // setter.
            if (sdlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return "";
            else
            {
                // Set the CurrentPath.
                CurrentPath = GetPath(sdlg.FileName);
                
                // Return the filename.
                return sdlg.FileName;
            }
        }

        // Error Dialog.
        public void DisplayErrorMessage(string caption, string message)
        {
            // This shows a modal box with only an OK button.
            MessageBox.Show(message, caption, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        // Error Dialog with exception.
        public void DisplayErrorMessage(string caption, string message, Exception ex)
        {
            // The exception's Message is appended on a new line. ex must be non-null.
            MessageBox.Show(message + Environment.NewLine + "Error Msessage: " + ex.Message, caption, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        // Message Dialog.
        public void DisplayMessage(string caption, string message)
        {
            // This uses the plain OK box with no icon.
            MessageBox.Show(message, caption);
        }

        // This method displays a Question Dialog with a Yes and a No button,
        // which the user can select and return the results.
        public bool DisplayYesNoMessage(string caption, string message)
        {
            // Only Yes maps to true. No and closing the box both give false.
            if (MessageBox.Show(message, caption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
                return true;
            else
                return false;
        }

        // This method displays a Question Dialog with a Yes, No, and Cancel button,
        // which the user can select and return the results.
        public DialogResult DisplayYesNoCancel(string caption, string message)
        {
            // The raw DialogResult is returned so that callers can tell Cancel apart from No.
            return MessageBox.Show(message, caption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        // This method clears the redo stack to its initial state.
        public void ClearRedoStack()
        {
            // Construct the redo stack.
            redoTos = -1;
            // Slots are set to null, and not only the index reset, so that the cleared snapshots
            // are no longer referenced by the stack.
            for (int i = 0; i < REDO_STACK_SIZE; i++)
                redoStack[i] = null;
        }

        // This method clears the undo stack to its initial state.
        public void ClearUndoStack()
        {
            // Clear the redo stack first.
            ClearRedoStack();

            // Construct the undo stack.
            undoTos = -1;
            // The redo stack is cleared first because it cannot outlive the undo history it was
            // built from.
            for (int i = 0; i < UNDO_STACK_SIZE; i++)
                undoStack[i] = null;
        }

        // This method pops the most recent redo from the stack, updates
        // the top of stack, and returns the redo object.
        public IApplicationData PopRedoStack()
        {
            // If the redoTos is less than 0, return.
            if (redoTos < 0)
                return null;
            else
            {
                // Push the current model object onto the undo stack.
                PushUndoStackKeepRedo(redoStack[redoTos]);

                // Pop the redo stack.
                return redoStack[redoTos--].Duplicate();
            }
        }

        // This method pops the most recent undo from the stack, updates
        // the top of stack, and returns the undo object.
        public IApplicationData PopUndoStack()
        {
            // If the undoTos is less than 0, return.
            if (undoTos < 0)
                return null;
            else
            {
                // Pop the undo stack.
                IApplicationData value = undoStack[undoTos--];
                // The top snapshot is the current state, so it moves to the redo stack, and the
                // caller gets a duplicate of the one beneath it, which stays on the undo stack.
                // For example, undo [A,B,C] becomes [A,B] with redo [C], and a copy of B is
                // returned. With a single snapshot, it moves to redo and null is returned.
                if (value == null)
                    return null;
                else
                {
                    // Push the current model object onto the redo stack.
                    PushRedoStack(value);

                    // Double check to see if we can return.
                    if (undoTos < 0)
                        return null;
                    else
                    {
                        // Obtain the next undo stack.
                        return undoStack[undoTos].Duplicate();
                    }
                }
            }
        }

        // This method pushes a new object onto the redo stack.
        public void PushRedoStack(IApplicationData value)
        {
            // Set the size.
            int size = REDO_STACK_SIZE - 1;

            // Determine where to push the object.
            if (redoTos == size)
            {
                // Move all of the stack up one.
                for (int i = 1; i <= redoTos; i++)
                    redoStack[i - 1] = redoStack[i];

                // Push this object on the redo stack.
                redoStack[redoTos] = value.Duplicate();
            }
            else
            {
                // Push this object on the redo stack.
                redoTos++;
                // When the stack holds ten snapshots (tos 9), entries 1 to 9 shift down and the
                // new one overwrites index 9, dropping the oldest. PopRedoStack pushes its top
                // snapshot back onto undo through PushUndoStackKeepRedo, so the remaining redo
                // entries survive a redo. It then returns a duplicate and decrements redoTos.
                redoStack[redoTos] = value.Duplicate();
            }
        }

        // This method pushes a new object onto the undo stack.
        public void PushUndoStack(IApplicationData value)
        {
            // Clear the redo stack.
            ClearRedoStack();

            // Push the undo stack.
            PushUndoStackKeepRedo(value);
        }

        // This method pushes a new object onto the undo stack.
        private void PushUndoStackKeepRedo(IApplicationData value)
        {
            // Set the size.
            int size = UNDO_STACK_SIZE - 1;

            // Determine where to push the object.
            if (undoTos == size)
            {
                // Move all of the stack up one.
                for (int i = 1; i <= undoTos; i++)
                    undoStack[i - 1] = undoStack[i];

                // Push this object on the undo stack.
                undoStack[undoTos] = value.Duplicate();
            }
            else
            {
                // Push this object on the undo stack.
                undoTos++;
                // The shift works as in PushRedoStack: an eleventh push discards index 0.
                // PushUndoStack clears redo before calling this so that a new change discards the
                // redo history. PopRedoStack calls this method directly to avoid that clearing.
                undoStack[undoTos] = value.Duplicate();
            }
        }

        // This method pushes a new object onto the recent files stack.
        public void PushRecentFilesStack(string value)
        {
            // Set the size.
            int size = RECENT_FILES_STACK_SIZE - 1;

            // Verify that this is a uniqute file and that it hasn't been pushed on the stack before.
            for (int i = 0; i <= recentFilesTos; i++)
                if (recentFileStack[i] == value)
                    return;

            // Determine where to push the object.
            if (recentFilesTos == size)
            {
                // Move all of the stack up one.
                for (int i = 1; i <= recentFilesTos; i++)
                    recentFileStack[i - 1] = recentFileStack[i];

                // Push this object on the redo stack.
                recentFileStack[recentFilesTos] = value;
            }
            else
            {
                // Push this object on the redo stack.
                recentFilesTos++;
                // Duplicates are found by exact, case-sensitive string equality, and an existing
                // entry is left where it is rather than moved to the top. When the list is full,
                // the oldest entry at index 0 is dropped.
                recentFileStack[recentFilesTos] = value;
            }
        }

        // This method removes a file from the recent file stack.
        public void RemoveRecentFile(string fileName)
        {
            // An empty list or an unknown name leaves everything unchanged. If the newest entry
            // matches, lowering the top index is enough.
            if (recentFilesTos < 0)
                return;
            else if (recentFileStack[recentFilesTos] == fileName)
                recentFilesTos--;
            else
            {
                bool found = false;
                // Only the first match is removed, and every later entry shifts down one place.
                // For example, [a,b,c,d] with tos 3, removing b: i=1 gives [a,c,c,d] and i=2 gives
                // [a,c,d,d]. The top index then drops to 2, leaving [a,c,d].
                for (int i = 0; i < recentFilesTos; i++)
                    if (found)
                        recentFileStack[i] = recentFileStack[i + 1];
                    else if (recentFileStack[i] == fileName)
                    {
                        found = true;
                        recentFileStack[i] = recentFileStack[i + 1];
                    }

                // Remove the trailing entry.
                if (found)
                    recentFilesTos--;
            }
        }

        // This method returns a list of recent files.
        public string[] GetRecentFileList()
        {
            // Test for an empty stack.
            if (recentFilesTos < 0)
                return null;
            else
            {
                // Create a temporary list.
                string[] list = new string[recentFilesTos + 1];

                // Populate the list in reverse order.
                int j = 0;
                // The list is copied newest first, so a menu shows the latest file at the top. An
                // empty list gives null rather than an empty array.
                for (int i = recentFilesTos; i >= 0; i--)
                {
                    list[j] = recentFileStack[i];
                    j++;
                }

                // Return the list.
                return list;
            }
        }

        // This method returns the file path for the passed file name.
        public static string GetPath(string file)
        {
            // Split the file up and reconstruct the path.
            string[] parts = file.Split(Path.DirectorySeparatorChar);
            // Every separator segment except the last is rejoined. "C:\Models\a.mod" gives
            // "C:\Models", a name with no separator gives "", and "C:\Models\" gives "C:\Models".
            // Only Path.DirectorySeparatorChar is treated as a separator.
            string newFile = "";

            for (int i = 0; i < (parts.Length - 1); i++)
            {
                if (i > 0)
                    newFile += Path.DirectorySeparatorChar;

                newFile += parts[i];
            }

            return newFile;
        }

        // This method returns the filename without the path.
        public static string GetFilename(string file)
        {
            // Split the file up and reconstruct the path.
            string[] parts;

            if (file.StartsWith("http://"))
            {
                parts = file.Split('/');

                if (parts.Length > 0)
                    return parts[parts.Length - 1];
                else
                    return "";
            }
            else
            {
                parts = file.Split(Path.DirectorySeparatorChar);

                if (parts.Length > 0)
                    return parts[parts.Length - 1];
                else
                    return "";
            }
        }

        // This method returns the filename without the path or the extension.
        public static string GetFilenameWithoutExtension(string file)
        {
            // Split the file up and reconstruct the path.
            string[] parts = GetFilename(file).Split('.');
            // The text after the last dot of the file name is dropped. "a.b.mod" gives "a.b",
            // while a name without any dot is returned whole.
            string newFile = "";

            if (parts.Length > 1)
            {
                for (int i = 0; i < (parts.Length - 1); i++)
                {
                    if (i > 0)
                        newFile += ".";

                    newFile += parts[i];
                }

                // Return the new file name.
                return newFile;
            }
            else
                return parts[0];
        }

        // This method returns the extension of the filename.
        public static string GetExtension(string file)
        {
            // Split the file up and reconstruct the path.
            string[] parts = file.Split('.');

            // The text after the last dot is returned without the dot, so "a.mod" gives "mod". A
            // string with no dot is returned whole, and a dot in a folder name counts too, so
            // "C:\v1.2\file" gives "2\file".
            if (parts.Length > 0)
                return parts[parts.Length - 1];
            else
                return "";
        }

        // This method takes a given filename and returns a new filename
        // with the path changed to the new filename.
        public static string ChangeFileName(string file, string newFileName)
        {
            // Split the file up and reconstruct the path.
            string[] parts = file.Split(Path.DirectorySeparatorChar);
            string newFile = "";

            if (parts.Length > 0)
            {
                // The last separator segment is replaced and the path rejoined. "C:\Models\a.mod"
                // with "b.mod" gives "C:\Models\b.mod", and a name with no separator is replaced
                // entirely.
                parts[parts.Length - 1] = newFileName;

                for (int i = 0; i < (parts.Length); i++)
                {
                    if (i > 0)
                        newFile += Path.DirectorySeparatorChar;

                    newFile += parts[i];
                }

                // Return the new file.
                return newFile;
            }
            else
                return file;
        }

        // This method takes a given filename and returns a new filename
        // with the extension changed to the new extension.
        public static string ChangeExtension(string file, string newExtension)
        {
            // Split the file up and reconstruct the path.
            string[] parts = file.Split('.');
            string newFile = "";

            if (parts.Length > 0)
            {
                // The last dot segment is replaced and everything is rejoined with dots.
                // "report.txt" with "csv" gives "report.csv". A string with no dot is replaced
                // entirely by newExtension.
                parts[parts.Length - 1] = newExtension;

                for (int i = 0; i < (parts.Length); i++)
                {
                    if (i > 0)
                        newFile += ".";

                    newFile += parts[i];
                }

                // Return the new file.
                return newFile;
            }
            else
                return file;
        }

        // This method takes a given filename and returns a new filename
        // with the path changed to the new path.
        public static string ChangePath(string file, string newPath)
        {
            // One trailing separator is trimmed from the new folder, and then every occurrence of
            // the old folder text in file is replaced. "C:\Old\a.mod" with "D:\New\" gives
            // "D:\New\a.mod". When file has no separator, GetPath returns "", and String.Replace
            // throws ArgumentException for an empty search string.
            string tempNewPath = newPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? newPath.Substring(0,newPath.Length - 1) : newPath;

            return file.Replace(GetPath(file), tempNewPath);
        }

        // This method takes the output data and saves it to an Excel file.
        public string ExportToExcel()
        {
            // First let's pop up a save dialog to get a filename.
            // Prompt for a file name and location.
            string fileName = AcquireSaveFileNameNoUpdateFileName("Export to Excel",
                                                    "", Model.Name + ".csv", FILE_FILTER_EXCEL);
            // The method returns "" both on cancel and on success, and an error message otherwise.
            // The NoUpdate dialog keeps CurrentFileName on the model file.
            if (fileName.Length == 0)
                return "";

            // Open up the streamwriter.
            StreamWriter writer = null;
            string outputString = "";

            try
            {
                // Instantiate the class.
                writer = new StreamWriter(fileName, false, System.Text.Encoding.UTF8);

                // The header row starts with an empty cell, followed by each option quoted.
                // Options A and B give the row ,"A","B". The model's own CSV text follows on the
                // next line.
                foreach (string s in model.Options)
                {
                    writer.Write(",");
                    writer.Write(ConvertForCsv(s));
                }
                writer.WriteLine();

                // Save the data.
                writer.Write(model.BuildCsv());
                // Flushing inside the try means that write errors are reported by the catch below.
                writer.Flush();
            }
            catch (Exception e)
            {
                // A write failure returns before the spreadsheet lookup. The finally block still
                // closes the writer.
                outputString = "Could not export the data to the file, " + fileName + ". " + e.Message;
                return outputString;
            }
            finally
            {
                // The writer is null only when the StreamWriter constructor itself threw.
                if (writer != null)
                    writer.Close();
            }
            
            // Locate the Excel executable in the registry.
            string excelPath = "";
            string registryAccess = "";
            bool applicationFound = false;
            registryAccess = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\excel.exe";
            // The App Paths key is checked first, opened read-only. Its Path value is concatenated
            // directly with "excel.exe", so that value must end with a backslash.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(registryAccess, false);

            if (key != null)
            {
                string s = (string)key.GetValue("Path");
                key.Close();
                excelPath = s + "excel.exe";
                applicationFound = true;
            }

            if (!applicationFound)
            {
                // Try the Global Registry.
                for (int i = 30; i >= 8; i--)
                {
                    // Versions are tried from 30.0 down to 8.0, so the highest installed version
                    // wins. A key without a Path value still yields "excel.exe", because
                    // concatenating with null gives only the literal.
                    registryAccess = "SOFTWARE\\Microsoft\\Office\\" + i + ".0\\Common\\InstallRoot";
                    key = Registry.LocalMachine.OpenSubKey(registryAccess, false);

                    if (key == null)
                        continue;

                    string s = (string)key.GetValue("Path");
                    key.Close();
                    excelPath = s + "excel.exe";
                    applicationFound = true;

                    break;
                }
            }

            if (!applicationFound)
            {
                // Try the wowmode version.
                for (int i = 30; i >= 8; i--)
                {
                    // The 32-bit registry view is the last fallback. It does not set
                    // applicationFound, because from here on only excelPath being non-empty
                    // decides whether to launch.
                    registryAccess = "SOFTWARE\\Wow6432Node\\Microsoft\\Office\\" + i + ".0\\Common\\InstallRoot";
                    key = Registry.LocalMachine.OpenSubKey(registryAccess, false);

                    if (key == null)
                        continue;

                    string s = (string)key.GetValue("Path");
                    key.Close();
                    excelPath = s + "excel.exe";
                    
                    break;
                }
            }

            // An empty path at this point means that none of the three lookups found a key.
            if (excelPath.Length == 0)
            {
                outputString = "Excel is not installed on this system.";
                return outputString;
            }

            // Next let's start the process for the excel application and open up the CSV file in the spreadsheet.
            try
            {
                // Both paths are converted to their short forms where the volume keeps them, and
                // the file name is passed quoted as the single argument, in case it keeps spaces.
                string shortAppPath = ToShortPathName(excelPath);
                string shortFilePath = ToShortPathName(fileName);

                System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo(shortAppPath, "\"" + shortFilePath + "\"");
                System.Diagnostics.Process.Start(proc);
            }
            catch (Exception)
            {
                // The caller always receives the fixed launch-failure message.
                outputString = "Microsoft Excel could not be launched.  Please verify that it was configured.";
                return outputString;
            }

  
            // Return the file path.
            return "";
        }

        // This method renders the model objects and saves them as a bitmap image.
        public string SaveImage()
        {
            // First let's pop up a save dialog to get a filename.
            // Prompt for a file name and location.
            string fileName = AcquireSaveFileNameNoUpdateFileName("Save Chart Image",
                                                    "", Model.Name + ".bmp", FILE_FILTER_IMAGE);
            // Cancel returns "". The NoUpdate dialog keeps CurrentFileName on the model file.
            if (fileName.Length == 0)
                return "";

            // Determine the size necessary to save the image.
            int renderHeight = 0;
            // The bitmap spans from 0,0 to the largest Right and Bottom of any object. These edges
            // come from the width and height computed by each object's last Draw.
            int renderWidth = 0;
            foreach (GraphicalObject o in model.Objects.Values)
            {
                if (o.Bottom > renderHeight)
                    renderHeight = o.Bottom;
                if (o.Right > renderWidth)
                    renderWidth = o.Right;
            }

            // Create the image and a graphics object for drawing.
            Image workImage = null;
            Graphics graphics = null;
            try
            {
                // With no objects, or none drawn yet, the size is 0x0, and the Bitmap constructor
                // throws ArgumentException. The catch below reports that as a message.
                workImage = new Bitmap(renderWidth, renderHeight);
                graphics = Graphics.FromImage(workImage);
                // The whole bitmap is filled with white before the model is drawn, so it has a
                // solid background.
                graphics.FillRectangle(Brushes.White, 0, 0, renderWidth, renderHeight);

                // Render the objects to the image.
                model.Draw(graphics, 0, 0);

                // Save the image to the user input.
                workImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            catch (Exception ex)
            {
                // Any failure, whether creating, drawing or saving, is returned as text. An empty
                // string means success.
                return "Could not save the file.  " + ex.Message;
            }
            finally
            {
                // The graphics and the bitmap are released whether or not the save worked.
                if (graphics != null)
                    graphics.Dispose();
                if (workImage != null)
                    workImage.Dispose();
            }

            // Return as successful.
            return "";
        }

        // This method doubles any quotes in the string and wraps it in quotes.
        private static string ConvertForCsv(string s)
        {
            // Embedded quotes are doubled and the whole value is wrapped in quotes, so commas stay
            // inside one cell. ab"c becomes "ab""c".
            string ret = s.Replace("\"", "\"\"");
            return "\"" + ret + "\"";
        }

        // This method takes an absolute path and returns the path for short file names that do not contain spaces.
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string path,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
            int shortPathLength
        );

        /// <summary>
        /// GetShortPathName writes the short form into a 256-character buffer. The buffer's
        /// contents are returned, and the length the call reports is not used.
        /// </summary>
        private static string ToShortPathName(string longName)
        {
            StringBuilder s = new StringBuilder(256);
            GetShortPathName(longName, s, s.Capacity);
            return s.ToString();
        }
    }
}
