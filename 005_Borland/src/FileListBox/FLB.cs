/*
 * Shows one folder's subfolders, files and the machine's drives as rows of a docked ListBox. A
 * double-click either opens another folder in place or reports a file. PobierzZawartoscKatalogu is
 * the single loader: it rebuilds both the rows and the listaKatalogow, listaPlikow and listaDyskow
 * arrays. ListBox1_DoubleClick and getFileName turn a row number back into a path by counting
 * those arrays in the same order, so rows and arrays must always be refilled together. Every
 * property setter, Refresh and each FileSystemWatcher event call the loader again, and the
 * constructor loads before it starts the watcher on the resulting folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace FileListBox
{
    /// <summary>
    /// A UserControl that wraps one ListBox and re-raises its mouse and selection events as its
    /// own.
    /// </summary>
    public class TFileListBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Recomputed on every load: true only when the folder is not a drive root and
        /// DoubleDotVisible is on. The "[..]" row appears only when this flag and
        /// DirectoriesVisible are both true.
        /// </summary>
        private bool pokazujDwieKropki;
        private System.Windows.Forms.ListBox ListBox1;
        private System.ComponentModel.Container Components;
        /// <summary>
        /// The full paths from the last load, sorted. A list is not refreshed while its section is
        /// hidden, so the row mapping counts it only when its visibility flag is on.
        /// </summary>
        private string[] listaKatalogow;
        private string[] listaPlikow;
        /// <summary>
        /// Drive roots in the order GetLogicalDrives returns them, not sorted; for example "C:\" is
        /// shown as "&lt;C:&gt;".
        /// </summary>
        private string[] listaDyskow;
        /// <summary>
        /// Null until the first load, which replaces it with the process's current directory. It
        /// holds the path as given, so it may be relative.
        /// </summary>
        private string sciezkaKatalogu;
        private bool uwzglednijKatalogi;
        private bool uwzglednijPliki;
        private bool uwzglednijDyski;
        private bool uwzglednijKatalogNadrzedny;
        /// <summary>
        /// A search pattern handed to Directory.GetFiles, such as "*.txt"; null lists every file.
        /// </summary>
        private string filtr;
        /// <summary>
        /// Gates the whole double-click handler, so when it is false neither a folder change nor
        /// FileDoubleClicked happens.
        /// </summary>
        private bool mozliweZmienianieKatalogow;

        /// <summary>
        /// The ListBox is docked to fill the control at 0,0, so mouse coordinates forwarded from it
        /// match the control's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // ListBox1
            // 
            this.ListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBox1.HorizontalScrollbar = true;
            this.ListBox1.ItemHeight = 16;
            this.ListBox1.Location = new System.Drawing.Point(0, 0);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new System.Drawing.Size(376, 340);
            this.ListBox1.TabIndex = 0;
            this.ListBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseDown);
            this.ListBox1.DoubleClick += new System.EventHandler(this.ListBox1_DoubleClick);
            this.ListBox1.MouseHover += new System.EventHandler(this.ListBox1_MouseHover);
            this.ListBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseUp);
            this.ListBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseMove);
            this.ListBox1.MouseEnter += new System.EventHandler(this.ListBox1_MouseEnter);
            this.ListBox1.MouseLeave += new System.EventHandler(this.ListBox1_MouseLeave);
            this.ListBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
            // 
            // TFileListBox
            // 
            this.Controls.Add(this.ListBox1);
            this.Name = "TFileListBox";
            this.Size = new System.Drawing.Size(376, 344);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Maps the selected row to the parent, a folder, a file or a drive, then acts on it. A
        /// folder, drive or parent row opens in place; a file row raises FileDoubleClicked.
        /// </summary>
        private void ListBox1_DoubleClick(object sender, System.EventArgs e)
        {
	        int indeks = 0;
	        int liczbaKatalogow = 0;
	        string temp = null;

	        if ((mozliweZmienianieKatalogow))
            {
                int Przesuniecie = 0;
                // The offset is 1 only when the "[..]" row was really added, which needs both
                // flags.
                if (((pokazujDwieKropki && uwzglednijKatalogi)))
                {
                    Przesuniecie = 1;
                }
                indeks = (this.ListBox1.SelectedIndex - Przesuniecie);
                liczbaKatalogow = 0;
                if ((uwzglednijKatalogi))
                {
                    // liczbaKatalogow holds the directory count and liczbaPlikow holds
                    // directories plus files. Example with "[..]", 3 directories and 2 files: row
                    // 0 gives indeks -1 (parent), rows 1-3 are directories 0-2, rows 4-5 are files
                    // 0-1, and row 6 is drive 0.
                    liczbaKatalogow = (listaKatalogow == null) ? 0 : listaKatalogow.Length;
                }
                int liczbaPlikow = liczbaKatalogow;
                if ((uwzglednijPliki))
                {
                    liczbaPlikow += (listaPlikow == null) ? 0 : listaPlikow.Length;
                }
                temp = null;
                if (((indeks == -1) && (Przesuniecie == 1)))
                {
                    // GetFullPath below resolves the "..". For example, "C:\Data\Docs" plus "\.."
                    // becomes "C:\Data".
                    temp = (sciezkaKatalogu + @"\..");
                }
                if (((indeks >= 0) && (indeks < liczbaKatalogow)))
                {
                    temp = listaKatalogow[indeks];
                }
                // Drive rows follow all folder and file rows. With 3 folders and 2 files, indeks 5
                // is drive 0.
                if ((indeks >= liczbaPlikow))
                {
                    temp = listaDyskow[indeks - liczbaPlikow];
                }

                // A target that no longer exists or cannot be reached fails Directory.Exists, and
                // nothing happens.
                if (((System.String.CompareOrdinal(temp, null) != 0) && Directory.Exists(temp)))
                {
                    // The old path is kept so the catch below can list it again.
                    string staraSciezka = sciezkaKatalogu;
                    sciezkaKatalogu = Path.GetFullPath(temp);
                    try
                    {
                        PobierzZawartoscKatalogu();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // A folder that cannot be listed is ignored like a missing one: the old
                        // folder is listed again.
                        sciezkaKatalogu = staraSciezka;
                        PobierzZawartoscKatalogu();
                        return;
                    }
                    // The event fires after the reload, so handlers already see the new rows. The
                    // watcher moves last, so it follows the folder now shown.
                    OnDirectoryPathChanged(EventArgs.Empty);
                    wartownik.Path = sciezkaKatalogu;
                }
                // Reset here so that only a file row can fill temp for the file check; a folder
                // row just opened is never treated as a file.
                temp = null;
                if (((indeks >= liczbaKatalogow) && (indeks < liczbaPlikow)))
                {
                    temp = listaPlikow[indeks - liczbaKatalogow];
                }
                // A file deleted since the last load fails File.Exists and raises nothing;
                // otherwise handlers get its full path.
                if (((System.String.CompareOrdinal(temp, null) != 0) && System.IO.File.Exists(temp)))
                {
                    OnFileDoubleClicked(e, Path.GetFullPath(temp));
                }
            }
        }
        /// <summary>
        /// Any selection change, whether by mouse or keyboard, is re-raised both as the control's
        /// Click and as SelectedFileChanged.
        /// </summary>
        private void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.OnClick(e);
            OnSelectedFileChanged(e);
        }

        /// <summary>
        /// Because the ListBox covers the whole control, code that subscribes to the control's
        /// mouse events would otherwise never receive them; this and the handlers below pass each
        /// event on unchanged.
        /// </summary>
        private void ListBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void ListBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void ListBox1_MouseEnter(object sender, System.EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void ListBox1_MouseHover(object sender, System.EventArgs e)
        {
            this.OnMouseHover(e);
        }

        private void ListBox1_MouseLeave(object sender, System.EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        private void ListBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        /// <summary>
        /// Checks the folder, clears the rows and then appends them in a fixed order: "[..]",
        /// "[folder]" rows, file names and "&lt;drive&gt;" rows. The index arithmetic elsewhere
        /// depends on this order.
        /// </summary>
        private void PobierzZawartoscKatalogu()
        {
            if ((System.String.CompareOrdinal(sciezkaKatalogu, null) == 0))
            {
                sciezkaKatalogu = System.IO.Directory.GetCurrentDirectory();
            }
            // An ordinal comparison with the root: "C:\" equals GetPathRoot("C:\"), so the root
            // gets no "[..]", while "C:\Data" differs and gets one.
            this.pokazujDwieKropki = ((System.String.CompareOrdinal(sciezkaKatalogu, System.IO.Path.GetPathRoot(sciezkaKatalogu)) != 0) && (uwzglednijKatalogNadrzedny));
            if ((!System.IO.Directory.Exists(sciezkaKatalogu)))
            {
                // This throws before the list is cleared, so the old rows stay shown. The setters
                // have already stored their new value by then; setDirectoryPath puts its old path
                // back.
                throw new System.Exception(("Katalog " + (sciezkaKatalogu + " nie istnieje!")));
            }
            uint i;
            // Clearing happens only after the existence check, so a failed load leaves the
            // previous rows intact.
            ListBox1.Items.Clear();
            string temp;
            if ((uwzglednijKatalogi))
            {
                if ((pokazujDwieKropki))
                {
                    ListBox1.Items.Add("[..]");
                }
                // GetDirectories returns full paths, which are kept for mapping back; only the
                // last segment is displayed.
                listaKatalogow = System.IO.Directory.GetDirectories(sciezkaKatalogu);
                System.Array.Sort(listaKatalogow);
                for (i = 0; i < ((listaKatalogow == null) ? 0 : listaKatalogow.Length); i++)
                {
                    temp = listaKatalogow[i];
                    ListBox1.Items.Add ("[" + Path.GetFileName(temp) + "]");
                }
            }
            if ((uwzglednijPliki))
            {
                if ((System.String.CompareOrdinal(filtr, null) != 0))
                {
                    listaPlikow = System.IO.Directory.GetFiles(sciezkaKatalogu, filtr);
                }
                else
                {
                    listaPlikow = System.IO.Directory.GetFiles(sciezkaKatalogu);
                }
                // All entries share one parent, so sorting the full paths orders them by name.
                System.Array.Sort(listaPlikow);
                for (i = 0; i < ((listaPlikow == null) ? 0 : listaPlikow.Length); i++)
                {
                    temp = listaPlikow[i];
                    ListBox1.Items.Add(Path.GetFileName(temp));
                }
            }
            if ((uwzglednijDyski))
            {
                listaDyskow = System.IO.Directory.GetLogicalDrives();
                for (i = 0; i < ((listaDyskow == null) ? 0 : listaDyskow.Length); i++)
                {
                    temp = listaDyskow[i];
                    // The first two characters of a root such as "C:\" give the label "<C:>".
                    ListBox1.Items.Add(("<" + (temp.Substring(0, 2) + ">")));
                }
            }
        }

        /// <summary>
        /// Every setter reloads at once, so setting DirectoryPath to a missing folder throws. In
        /// that case the old folder is listed again, and DirectoryPathChanged and the watcher
        /// update are skipped.
        /// </summary>
        protected internal void setDirectoryPath(string ADirectoryPath)
        {
            string staraSciezka = sciezkaKatalogu;
            sciezkaKatalogu = ADirectoryPath;
            try
            {
                PobierzZawartoscKatalogu();
            }
            catch
            {
                sciezkaKatalogu = staraSciezka;
                PobierzZawartoscKatalogu();
                throw;
            }
            OnDirectoryPathChanged(EventArgs.Empty);
            wartownik.Path = sciezkaKatalogu;
        }

        /// <summary>
        /// Like the other setters below, this stores the value first and then lists the current
        /// folder again at once.
        /// </summary>
        protected internal void setFilter(string AFilter)
        {
            filtr = AFilter;
            PobierzZawartoscKatalogu();
        }

        protected internal void setDoubleDotVisible(bool ADoubleDotVisible)
        {
            uwzglednijKatalogNadrzedny = ADoubleDotVisible;
            PobierzZawartoscKatalogu();
        }

        protected internal void setDirectoriesVisible(bool ADirectoriesVisible)
        {
            uwzglednijKatalogi = ADirectoriesVisible;
            PobierzZawartoscKatalogu();
        }

        protected internal void setFilesVisible(bool AFilesVisible)
        {
            uwzglednijPliki = AFilesVisible;
            PobierzZawartoscKatalogu();
        }

        protected internal void setDrivesVisible(bool ADrivesVisible)
        {
            uwzglednijDyski = ADrivesVisible;
            PobierzZawartoscKatalogu();
        }

        /// <summary>
        /// Returns null when no row is selected. Otherwise it returns the full path of the row's
        /// entry, using the same row mapping as the double-click handler. For example, the "[..]"
        /// row in "C:\Data" gives "C:\", and a drive row gives its root such as "C:\".
        /// </summary>
        protected internal string getFileName()
        {
            int indeks = 0;
            int liczbaPlikow = 0;
            int liczbaKatalogow = 0;
            string ret;
            if ((this.ListBox1.SelectedIndex < 0))
            {
                ret = null;
            }
            else
            {
                int Przesuniecie = 0;
                if (((pokazujDwieKropki && uwzglednijKatalogi)))
                {
                    Przesuniecie = 1;
                }
                // This uses the same row layout as ListBox1_DoubleClick: liczbaKatalogow
                // counts directories and liczbaPlikow counts directories plus files.
                indeks = (this.ListBox1.SelectedIndex - Przesuniecie);
                liczbaKatalogow = 0;
                if ((uwzglednijKatalogi))
                {
                    liczbaKatalogow = (listaKatalogow == null) ? 0 : listaKatalogow.Length;
                }
                liczbaPlikow = liczbaKatalogow;
                if ((uwzglednijPliki))
                {
                    liczbaPlikow = liczbaPlikow + ((listaPlikow == null) ? 0 : listaPlikow.Length);
                }

                string filename = null;
                if (((indeks == -1) && (Przesuniecie == 1)))
                {
                    filename = (sciezkaKatalogu + @"\..");
                }
                if (((indeks >= 0) && (indeks < liczbaKatalogow)))
                {
                    filename = listaKatalogow[indeks];
                }
                if (((indeks >= liczbaKatalogow) && (indeks < liczbaPlikow)))
                {
                    filename = listaPlikow[indeks - liczbaKatalogow];
                }
                if ((indeks >= liczbaPlikow))
                {
                    filename = listaDyskow[indeks - liczbaPlikow];
                }
                if ((System.String.CompareOrdinal(filename, null) == 0))
                {
                    filename = "";
                }
                // GetFullPath turns "C:\Data\.." into "C:\" and makes relative stored paths
                // absolute.
                ret = Path.GetFullPath(filename);
            }
            return ret;
        }

        /// <summary>
        /// The getter returns the path exactly as it was last stored. A value set here may be
        /// relative, while folders opened by double-click are stored as full paths.
        /// </summary>
        [CategoryAttribute("Directory"),
        DescriptionAttribute("The DirectoryPath determines relative or absolute path of directory visible at component."),
        BrowsableAttribute(true)]
        public string DirectoryPath
        {
            get
            {
                return sciezkaKatalogu;
            }
            set
            {
                setDirectoryPath(value);
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("The Filter determines the mask of files in the list."),
        BrowsableAttribute(true)]
        public string Filter
        {
            get
            {
                return filtr;
            }
            set
            {
                setFilter(value);
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("The DoubleDotVisible determines if symbol of ***** directory should be displayed."),
        BrowsableAttribute(true)]
        public bool DoubleDotVisible
        {
            get
            {
                return uwzglednijKatalogNadrzedny;
            }
            set
            {
                setDoubleDotVisible(value);
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("The DirectoriesVisible determines if list of directories should be displayed."),
        BrowsableAttribute(true)]
        public bool DirectoriesVisible
        {
            get
            {
                return uwzglednijKatalogi;
            }
            set
            {
                setDirectoriesVisible(value);
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("The FilesVisible determines if list of files should be displayed."),
        BrowsableAttribute(true)]
        public bool FilesVisible
        {
            get
            {
                return uwzglednijPliki;
            }
            set
            {
                setFilesVisible(value);
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("The DrivesVisible determines if list of drives should be displayed."),
        BrowsableAttribute(true)]
        public bool DrivesVisible
        {
            get
            {
                return uwzglednijDyski;
            }
            set
            {
                setDrivesVisible(value);
            }
        }

        /// <summary>
        /// Setting this does not reload, because it only affects how the next double-click is
        /// handled.
        /// </summary>
        [CategoryAttribute("Directory"),
        DescriptionAttribute("The DirectoryChangeAllowed determines if user can change current directory by double-clicking on directory in the list."),
        BrowsableAttribute(true)]
        public bool DirectoryChangeAllowed
        {
            get
            {
                return mozliweZmienianieKatalogow;
            }
            set
            {
                mozliweZmienianieKatalogow = value;
            }
        }

        /// <summary>
        /// Read-only and computed on every read from the current selection.
        /// </summary>
        [CategoryAttribute("Directory"),
        DescriptionAttribute("The FileName expose the full path and filename to selected item."),
        BrowsableAttribute(true)]
        public string FileName
        {
            get
            {
                return getFileName();
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("Occures when file selectecion is changed.")]
        public event SelectedFileChangedEventHandler SelectedFileChanged;

        /// <summary>
        /// Raised from ListBox1_SelectedIndexChanged with the ListBox's own EventArgs.
        /// </summary>
        protected virtual void OnSelectedFileChanged(EventArgs e)
        {
            if (SelectedFileChanged != null)
            {
                SelectedFileChanged(this, e);
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("Occures when directory presented in component is changed.")]
        public event EventHandler DirectoryPathChanged;

        /// <summary>
        /// Raised only after a successful folder change, by setDirectoryPath or by a double-click.
        /// A failed change does not raise it.
        /// </summary>
        protected virtual void OnDirectoryPathChanged(EventArgs e)
        {
            if (DirectoryPathChanged != null)
            {
                DirectoryPathChanged(this, e);
            }
        }

        [CategoryAttribute("Directory"),
        DescriptionAttribute("Occures when one of the files in the list is double clicked.")]
        public event FileDoubleClickedEventHandler FileDoubleClicked;
        /// <summary>
        /// The filename argument is always a full path produced by Path.GetFullPath.
        /// </summary>
        protected virtual void OnFileDoubleClicked(EventArgs e, string filename)
        {
            if (FileDoubleClicked != null)
            {
                FileDoubleClicked(this, e, filename);
            }
        }

        /// <summary>
        /// Disposing the watcher stops its events, so no reload reaches the disposed ListBox.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                if (Components != null)
                {
                    Components.Dispose();
                }
                if (wartownik != null)
                {
                    wartownik.Dispose();
                }
            }
            base.Dispose(Disposing);
        }
        /// <summary>
        /// Created once by the constructor. setDirectoryPath and a double-click move its Path along
        /// with the listing.
        /// </summary>
        internal FileSystemWatcher wartownik;

        /// <summary>
        /// Does nothing if a watcher already exists, so repeated calls never attach the handlers
        /// twice.
        /// </summary>
        internal void UstawWartownika()
        {
            if (wartownik == null)
            {
                wartownik = new FileSystemWatcher();
                wartownik.Path = sciezkaKatalogu;
                // The control is the synchronizing object, so the watcher's events are marshalled
                // onto the UI thread. That makes it possible for the handlers to rebuild ListBox
                // items directly.
                wartownik.SynchronizingObject = this;

                // Only names of files and folders are watched, so creations, deletions and renames
                // trigger a reload, but edits to file contents do not.
                wartownik.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;

                // Dodajemy żądanie obsługi zdarzeń.
                wartownik.Changed += new FileSystemEventHandler(PrzyZmianie);
                wartownik.Created += new FileSystemEventHandler(PrzyZmianie);
                wartownik.Deleted += new FileSystemEventHandler(PrzyZmianie);
                wartownik.Renamed += new RenamedEventHandler(PrzyZmianie_Renamed);

                // Rozpoczynamy monitorowanie.
                wartownik.EnableRaisingEvents = true ;
            }
        }
        /// <summary>
        /// Ignores which entry changed and reloads the whole folder, so the rows and arrays stay in
        /// step.
        /// </summary>
        internal void PrzyZmianie(Object source, FileSystemEventArgs e)
        {
            PobierzZawartoscKatalogu();
        }

        internal void PrzyZmianie_Renamed(Object source, RenamedEventArgs e)
        {
            PobierzZawartoscKatalogu();
        }

        /// <summary>
        /// Sets every section and the parent row to visible, with no filter and folder changes
        /// allowed.
        /// </summary>
        public TFileListBox()
        {
            InitializeComponent();
            this.pokazujDwieKropki = true;
            sciezkaKatalogu = null;
            uwzglednijKatalogi = true;
            uwzglednijPliki = true;
            uwzglednijDyski = true;
            uwzglednijKatalogNadrzedny = true;
            filtr = null;
            mozliweZmienianieKatalogow = true;

            // The load runs first because it turns the null path into the current directory, so
            // the watcher then starts on a real folder.
            PobierzZawartoscKatalogu();

            UstawWartownika();
        }

        /// <summary>
        /// Besides repainting, this reads the folder again, which brings the list up to date after
        /// changes the watcher does not report.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            PobierzZawartoscKatalogu();
        }
    }

    /// <summary>
    /// Like EventHandler, but with the full path of the double-clicked file added as a third
    /// argument.
    /// </summary>
    public delegate void FileDoubleClickedEventHandler(object sender, System.EventArgs e, string filename);
    /// <summary>
    /// Has the same shape as EventHandler; the control passes itself and the ListBox's EventArgs.
    /// </summary>
    public delegate void SelectedFileChangedEventHandler(object sender, System.EventArgs e);
}
