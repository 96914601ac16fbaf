/*
 * A WinForms user control that wraps one ListBox and shows one folder's contents: an optional
 * "[..]" row, bracketed subfolders, files matching a mask, and drives in angle brackets.
 * PobierzZawartoscKatalogu rebuilds the rows together with the arrays listaKatalogow, listaPlikow
 * and listaDyskow. The double-click handler and getFileName map a row index back onto those arrays
 * using the same layout, so all three must keep the same order. Property setters, Refresh and
 * FileSystemWatcher events each trigger that rebuild. Double-clicking a folder or drive row moves
 * into it and raises DirectoryPathChanged, double-clicking a file raises FileDoubleClicked, and
 * mouse and selection events of the inner list are re-raised on the control.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FileListBox {
public partial class TFileListBox : UserControl {
  private Container Components ;
  private ListBox ListBox1;
  /// <summary>
  /// Full paths of the subfolders in sorted order; the rows show only the bracketed final name, so
  /// this array supplies the path for a folder row.
  /// </summary>
  private string[] listaKatalogow;
  /// <summary>
  /// Full paths of the listed files, sorted; when files are hidden the old contents stay here, but
  /// the index mapping ignores them because koniecPlikow only adds their count while
  /// uwzglednijPliki is set.
  /// </summary>
  private string[] listaPlikow;
  /// <summary>
  /// Drive root strings from GetLogicalDrives, refreshed only while drives are shown.
  /// </summary>
  private string[] listaDyskow;
  /// <summary>
  /// Recomputed on every rebuild; a "[..]" row is added only when this and uwzglednijKatalogi are
  /// both true, which is why the row offset tests both flags.
  /// </summary>
  private bool pokazujDwieKropki;
  /// <summary>
  /// Null or empty means the current working directory, which the first rebuild stores here.
  /// </summary>
  private string sciezkaKatalogu;
  private bool uwzglednijKatalogi;
  private bool uwzglednijPliki;
  private bool uwzglednijDyski;
  private bool uwzglednijKatalogNadrzedny;
  /// <summary>
  /// Search pattern passed to Directory.GetFiles; null or empty lists every file.
  /// </summary>
  private string filtr;
  private bool mozliweZmienianieKatalogow;
  private SelectedFileChangedEventHandler FSelectedFileChanged;
  private EventHandler FDirectoryPathChanged;
  private FileDoubleClickedEventHandler FFileDoubleClicked;
  /// <summary>
  /// Watches sciezkaKatalogu for name changes; its Path is moved after each successful change of
  /// folder.
  /// </summary>
  internal FileSystemWatcher wartownik;
  private void InitializeComponent() {
    ListBox1 = new ListBox();
    this.SuspendLayout();
    ListBox1.Dock = DockStyle.Fill;
    ListBox1.HorizontalScrollbar = true;
    ListBox1.ItemHeight = 16;
    ListBox1.Location = new Point(0, 0);
    ListBox1.Name = "ListBox1";
    ListBox1.Size = new Size(376, 340);
    ListBox1.TabIndex = 0;
    ListBox1.MouseDown += new MouseEventHandler(this.ListBox1_MouseDown);
    ListBox1.DoubleClick += new EventHandler(this.ListBox1_DoubleClick);
    ListBox1.MouseHover += new EventHandler(this.ListBox1_MouseHover);
    ListBox1.MouseUp += new MouseEventHandler(this.ListBox1_MouseUp);
    ListBox1.MouseMove += new MouseEventHandler(this.ListBox1_MouseMove);
    ListBox1.MouseEnter += new EventHandler(this.ListBox1_MouseEnter);
    ListBox1.MouseLeave += new EventHandler(this.ListBox1_MouseLeave);
    ListBox1.SelectedIndexChanged += new EventHandler(this.ListBox1_SelectedIndexChanged);
    this.Controls.Add(ListBox1);
    this.Name = "TFileListBox";
    this.Size = new Size(376, 344);
    this.ResumeLayout(false);
  }
  /// <summary>
  /// With mozliweZmienianieKatalogow false nothing happens here, so file double-clicks raise no
  /// FileDoubleClicked either.
  /// </summary>
  private void ListBox1_DoubleClick(object sender, EventArgs e) {
    if (mozliweZmienianieKatalogow) {
      int pozycja, koniecKatalogow, koniecPlikow;
      string katalog, plik;
      int przesuniecie = 0;
      // The offset is 1 only when a "[..]" row was actually added, which needs both flags.
      if (pokazujDwieKropki && uwzglednijKatalogi) przesuniecie = 1;
      // Items are laid out as optional "[..]", then directories, then files, then drives;
      // subtracting przesuniecie maps the row onto that order, so "[..]" becomes -1 and the first
      // directory 0.
      pozycja = ListBox1.SelectedIndex - przesuniecie;
      koniecKatalogow = 0;
      if (uwzglednijKatalogi) {
        koniecKatalogow = listaKatalogow != null ? listaKatalogow.Length : 0;
      }
      // koniecPlikow is the end of the file block; with directories 3 and files 4,
      // koniecKatalogow = 3 and koniecPlikow = 7, so row index 7 is the first drive.
      koniecPlikow = koniecKatalogow;
      if (uwzglednijPliki) {
        koniecPlikow += listaPlikow != null ? listaPlikow.Length : 0;
      }
      katalog = null;
      // Path.Combine gives e.g. "C:\\Work\\..", which Directory.Exists accepts as the parent.
      if ((pozycja == -1) && (przesuniecie == 1)) {
        katalog = Path.Combine(sciezkaKatalogu, "..");
      }
      if ((pozycja >= 0) && (pozycja < koniecKatalogow)) {
        katalog = listaKatalogow[pozycja];
      }
      // Everything at or past koniecPlikow is a drive. A row here requires drives to be listed, so
      // listaDyskow was filled by the last refresh.
      if (pozycja >= koniecPlikow) katalog = listaDyskow[pozycja - koniecPlikow];
      // Only folder, "[..]" and drive rows set katalog; a file row leaves it null and is handled
      // below. A drive that Directory.Exists rejects is ignored.
      if (!string.IsNullOrEmpty(katalog) && Directory.Exists(katalog)) {
        // GetFullPath collapses ".." so the stored path is the parent itself and the root test in
        // PobierzZawartoscKatalogu can match it.
        string poprzedniKatalog = sciezkaKatalogu;
        sciezkaKatalogu = Path.GetFullPath(katalog);
        try {
          PobierzZawartoscKatalogu();
        } catch (UnauthorizedAccessException) {
          // A folder that cannot be listed is ignored like a missing one: the old folder is
          // listed again.
          sciezkaKatalogu = poprzedniKatalog;
          PobierzZawartoscKatalogu();
          return;
        }
        // Raised only after the rebuild succeeded, before the watcher is moved to the new folder.
        OnDirectoryPathChanged(EventArgs.Empty);
        wartownik.Path = sciezkaKatalogu;
      }
      plik = null;
      // Files sit between the folder and drive blocks, so pozycja - koniecKatalogow is the index into
      // listaPlikow.
      if ((pozycja >= koniecKatalogow) && (pozycja < koniecPlikow)) {
        plik = listaPlikow[pozycja - koniecKatalogow];
      }
      // File.Exists skips a file removed since the last rebuild; the handler receives the full
      // path.
      if (!string.IsNullOrEmpty(plik) && File.Exists(plik)) {
        OnFileDoubleClicked(e, Path.GetFullPath(plik));
      }
    }
  }
  /// <summary>
  /// Every selection change, including keyboard moves, raises the control's own Click and then
  /// SelectedFileChanged.
  /// </summary>
  private void ListBox1_SelectedIndexChanged(object sender, EventArgs e) {
    this.OnClick(e);
    OnSelectedFileChanged(e);
  }
  /// <summary>
  /// The mouse handlers re-raise the inner list's events on the control, so subscribers to the
  /// control see activity over the list that covers it.
  /// </summary>
  private void ListBox1_MouseDown(object sender, MouseEventArgs e) {
    OnMouseDown(e);
  }
  private void ListBox1_MouseUp(object sender, MouseEventArgs e) {
    this.OnMouseUp(e);
  }
  private void ListBox1_MouseEnter(object sender, EventArgs e) {
    this.OnMouseEnter(e);
  }
  private void ListBox1_MouseHover(object sender, EventArgs e) {
    this.OnMouseHover(e);
  }
  private void ListBox1_MouseLeave(object sender, EventArgs e) {
    this.OnMouseLeave(e);
  }
  private void ListBox1_MouseMove(object sender, MouseEventArgs e) {
    this.OnMouseMove(e);
  }
  /// <summary>
  /// Rebuilds all rows from disk. Errors from GetDirectories or GetFiles surface after Items.Clear
  /// with the list partly filled, which is why callers that catch them restore the old path and
  /// rebuild again.
  /// </summary>
  private void PobierzZawartoscKatalogu() {
    int indeks, ostatni, ostatniDysk;
    if (string.IsNullOrEmpty(sciezkaKatalogu)) {
      sciezkaKatalogu = Directory.GetCurrentDirectory();
    }
    // The check comes before anything is changed, so on a missing folder the list and the "[..]"
    // flag keep their previous state.
    if (!(Directory.Exists(sciezkaKatalogu))) throw new Exception("Katalog " + sciezkaKatalogu + " nie istnieje!");
    // For "C:\\" GetPathRoot returns the same string, so no "[..]" row; for "C:\\Work" the root is
    // "C:\\" and the row appears if enabled.
    this.pokazujDwieKropki = (sciezkaKatalogu != Path.GetPathRoot(sciezkaKatalogu)) && uwzglednijKatalogNadrzedny;
    ListBox1.Items.Clear();
    if (uwzglednijKatalogi) {
      if (pokazujDwieKropki) ListBox1.Items.Add("[..]");
      listaKatalogow = Directory.GetDirectories(sciezkaKatalogu);
      // Rows are added in array order, so the sort must happen before the loop for row indices to
      // match array indices.
      Array.Sort(listaKatalogow);
      indeks = 0;
      ostatni = (listaKatalogow != null ? listaKatalogow.Length : 0) - 1;
      // The do-while runs ostatni + 1 times: with 3 entries ostatni is 2, rows 0, 1, 2 are added
      // and the post-increment test stops after 2; an empty folder gives ostatni -1 and the guard
      // skips the loop.
      if (ostatni >= indeks) {
        do {
          ListBox1.Items.Add("["+Path.GetFileName(listaKatalogow[indeks])+"]");
        } while (indeks++ != ostatni);
      }
    }
    if (uwzglednijPliki) {
      if (!string.IsNullOrEmpty(filtr)) {
        listaPlikow = Directory.GetFiles(sciezkaKatalogu,filtr);
      } else {
        listaPlikow = Directory.GetFiles(sciezkaKatalogu);
      }
      Array.Sort(listaPlikow);
      indeks = 0;
      ostatni = (listaPlikow != null ? listaPlikow.Length : 0) - 1;
      if (ostatni >= indeks) {
        do {
          ListBox1.Items.Add(Path.GetFileName(listaPlikow[indeks]));
        } while (indeks++ != ostatni);
      }
    }
    // Drives are listed for every folder and are not filtered by the mask.
    if (uwzglednijDyski) {
      listaDyskow = Directory.GetLogicalDrives();
      indeks = 0;
      ostatniDysk = (listaDyskow != null ? listaDyskow.Length : 0) - 1;
      if (ostatniDysk >= indeks) {
        do {
          // Drive strings are shown without their trailing backslash, "C:\\" as "C:" (a mount point
          // such as "/" as it is).
          ListBox1.Items.Add("<"+listaDyskow[indeks].TrimEnd('\\')+">");
        } while (indeks++ != ostatniDysk);
      }
    }
  }
    /// <summary>
    /// Every setter rebuilds the list at once, so setting a property to a missing folder throws
    /// immediately, and the previous folder stays.
    /// </summary>
    protected internal void setDirectoryPath(string ADirectoryPath) {
        // The path is kept as given, so a relative path stays relative in DirectoryPath, while
        // double-click navigation stores a full path.
        string poprzedniKatalog = sciezkaKatalogu;
        sciezkaKatalogu = ADirectoryPath;
        try {
          PobierzZawartoscKatalogu();
        } catch {
          sciezkaKatalogu = poprzedniKatalog;
          throw;
        }
        OnDirectoryPathChanged(EventArgs.Empty);
        wartownik.Path = sciezkaKatalogu;
    }

    /// <summary>
    /// Changing the mask rebuilds the rows but keeps the folder and raises no DirectoryPathChanged;
    /// the visibility setters below work the same way with their flags.
    /// </summary>
    protected internal void setFilter(string AFilter) {
        filtr = AFilter;
        PobierzZawartoscKatalogu();
    }

    protected internal void setDoubleDotVisible(bool ADoubleDotVisible) {
        uwzglednijKatalogNadrzedny = ADoubleDotVisible;
        PobierzZawartoscKatalogu();
    }

    protected internal void setDirectoriesVisible(bool ADirectoriesVisible) {
        uwzglednijKatalogi = ADirectoriesVisible;
        PobierzZawartoscKatalogu();
    }

    protected internal void setFilesVisible(bool AFilesVisible) {
        uwzglednijPliki = AFilesVisible;
        PobierzZawartoscKatalogu();
    }

    protected internal void setDrivesVisible(bool ADrivesVisible) {
        uwzglednijDyski = ADrivesVisible;
        PobierzZawartoscKatalogu();
    }

    /// <summary>
    /// Uses the same row mapping as the double-click handler, so FileName gives the parent for
    /// "[..]" and a folder or drive path for those rows, not only files. Example: with "[..]", 2
    /// folders and 3 files, SelectedIndex 4 gives pozycja 3, koniecKatalogow 2, koniecPlikow 5 and
    /// listaPlikow[1]. No selection returns null.
    /// </summary>
    protected internal string getFileName() {
    int pozycja, koniecKatalogow, koniecPlikow, przesuniecie;
    string nazwaPliku;
    if (ListBox1.SelectedIndex < 0) {
      nazwaPliku = null;
    }
    else {
      przesuniecie = 0;
      if (pokazujDwieKropki && uwzglednijKatalogi) przesuniecie = 1;
      pozycja = ListBox1.SelectedIndex - przesuniecie;
      koniecKatalogow = 0;
      if (uwzglednijKatalogi) {
        koniecKatalogow = listaKatalogow != null ? listaKatalogow.Length : 0;
      }
      koniecPlikow = koniecKatalogow;
      if (uwzglednijPliki) {
        koniecPlikow += listaPlikow != null ? listaPlikow.Length : 0;
      }
      string sciezka;
      sciezka = null;
      if ((pozycja == -1) && (przesuniecie == 1)) {
        sciezka = Path.Combine(sciezkaKatalogu, "..");
      }
      if ((pozycja >= 0) && (pozycja < koniecKatalogow)) {
        sciezka = listaKatalogow[pozycja];
      }
      if ((pozycja >= koniecKatalogow) && (pozycja < koniecPlikow)) {
        sciezka = listaPlikow[pozycja-koniecKatalogow];
      }
      if (pozycja >= koniecPlikow) sciezka = listaDyskow[pozycja - koniecPlikow];
      if (string.IsNullOrEmpty(sciezka)) sciezka = "";
      nazwaPliku = Path.GetFullPath(sciezka);
    }
    return nazwaPliku;
  }
    [DescriptionAttribute("The DirectoryPath determines relative or absolute path of directory visible at component.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public string DirectoryPath {
        get {
            return sciezkaKatalogu;
        }
        set {
            setDirectoryPath(value);
        }
    }
    [DescriptionAttribute("The Filter determines the mask of files in the list.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public string Filter {
        get {
            return filtr;
        }
        set {
            setFilter(value);
        }
    }
    [DescriptionAttribute("The DoubleDotVisible determines if symbol of ***** directory should be displayed.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public bool DoubleDotVisible {
        get {
            return uwzglednijKatalogNadrzedny;
        }
        set {
            setDoubleDotVisible(value);
        }
    }
    [DescriptionAttribute("The DirectoriesVisible determines if list of directories should be displayed.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public bool DirectoriesVisible {
        get {
            return uwzglednijKatalogi;
        }
        set {
            setDirectoriesVisible(value);
        }
    }
    [DescriptionAttribute("The FilesVisible determines if list of files should be displayed.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public bool FilesVisible {
        get {
            return uwzglednijPliki;
        }
        set {
            setFilesVisible(value);
        }
    }
    [DescriptionAttribute("The DrivesVisible determines if list of drives should be displayed.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public bool DrivesVisible {
        get {
            return uwzglednijDyski;
        }
        set {
            setDrivesVisible(value);
        }
    }
    [DescriptionAttribute("The DirectoryChangeAllowed determines if user can change current directory by double-clicking on directory in the list.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public bool DirectoryChangeAllowed {
        // The only property that does not rebuild the list; it gates the whole double-click
        // handler.
        get {
            return mozliweZmienianieKatalogow;
        }
        set {
            mozliweZmienianieKatalogow = value;
        }
    }
    [DescriptionAttribute("The FileName expose the full path and filename to selected item.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Directory")]
    public string FileName {
        // Computed again on every read from the current selection.
        get {
            return getFileName();
        }
    }
    [DescriptionAttribute("Occures when file selectecion is changed.")]
    [CategoryAttribute("Directory")]
    public event SelectedFileChangedEventHandler SelectedFileChanged {
        // Synchronized accessors lock on the instance while combining delegates, so concurrent
        // subscriptions do not overwrite each other.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { FSelectedFileChanged = (SelectedFileChangedEventHandler)System.Delegate.Combine(FSelectedFileChanged, value); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { FSelectedFileChanged = (SelectedFileChangedEventHandler)System.Delegate.Remove(FSelectedFileChanged, value); }
    }
    /// <summary>
    /// With no subscribers raising is a no-op; derived classes can override this to act before or
    /// instead of the handlers.
    /// </summary>
    protected virtual void OnSelectedFileChanged(EventArgs e) {
        if (FSelectedFileChanged != null) {
            FSelectedFileChanged(this, e);
        }
    }
    [DescriptionAttribute("Occures when directory presented in component is changed.")]
    [CategoryAttribute("Directory")]
  public event EventHandler DirectoryPathChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { FDirectoryPathChanged = (EventHandler)System.Delegate.Combine(FDirectoryPathChanged, value); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { FDirectoryPathChanged = (EventHandler)System.Delegate.Remove(FDirectoryPathChanged, value); }
  }
    protected virtual void OnDirectoryPathChanged(EventArgs e) {
        if (FDirectoryPathChanged != null) {
            FDirectoryPathChanged(this, e);
        }
    }
    [DescriptionAttribute("Occures when one of the files in the list is double clicked.")]
    [CategoryAttribute("Directory")]
    public event FileDoubleClickedEventHandler FileDoubleClicked {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { FFileDoubleClicked = (FileDoubleClickedEventHandler)System.Delegate.Combine(FFileDoubleClicked, value); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { FFileDoubleClicked = (FileDoubleClickedEventHandler)System.Delegate.Remove(FFileDoubleClicked, value); }
    }
    /// <summary>
    /// Handlers get the original event args plus the full path of the double-clicked file.
    /// </summary>
    protected virtual void OnFileDoubleClicked(EventArgs e, string filename) {
        if (FFileDoubleClicked != null) {
            FFileDoubleClicked(this, e, filename);
        }
    }
  /// <summary>
  /// The watcher is disposed together with the control so its events stop.
  /// </summary>
  protected override void Dispose(bool Disposing) {
    if (Disposing && Components != null) {
      Components.Dispose();
    }
    if (Disposing && wartownik != null) {
      wartownik.Dispose();
    }
    base.Dispose(Disposing);
  }
  /// <summary>
  /// Creates the watcher once; SynchronizingObject set to the control delivers its events on the UI
  /// thread, so the handlers can touch ListBox1. Only file and folder name changes are watched.
  /// </summary>
  internal void UstawWartownika() {
    if (wartownik == null) {
      wartownik = new FileSystemWatcher();
      wartownik.Path = sciezkaKatalogu;
      wartownik.NotifyFilter = NotifyFilters.FileName|NotifyFilters.DirectoryName;
      wartownik.SynchronizingObject = this;
      wartownik.Changed += new FileSystemEventHandler(PrzyZmianie);
      wartownik.Created += new FileSystemEventHandler(PrzyZmianie);
      wartownik.Deleted += new FileSystemEventHandler(PrzyZmianie);
      wartownik.Renamed += new RenamedEventHandler(PrzyZmianie_Renamed);
      wartownik.EnableRaisingEvents = true;
    }
  }
  /// <summary>
  /// Any create, delete or rename in the watched folder rebuilds the whole list; since Items.Clear
  /// runs, the current selection is lost.
  /// </summary>
  internal void PrzyZmianie(object source, FileSystemEventArgs e) {
    PobierzZawartoscKatalogu();
  }
  internal void PrzyZmianie_Renamed(object source, RenamedEventArgs e) {
    PobierzZawartoscKatalogu();
  }
    /// <summary>
    /// The first rebuild runs before UstawWartownika because the watcher reads sciezkaKatalogu,
    /// which is null until that rebuild stores the current directory.
    /// </summary>
    public TFileListBox() {
        InitializeComponent();
        this.pokazujDwieKropki = true;
        this.sciezkaKatalogu = null;
        this.uwzglednijKatalogi = true;
        this.uwzglednijPliki = true;
        this.uwzglednijDyski = true;
        this.uwzglednijKatalogNadrzedny = true;
        this.filtr = null;
        this.mozliweZmienianieKatalogow = true;
        PobierzZawartoscKatalogu();
        UstawWartownika();
    }
  /// <summary>
  /// Repaints and then re-reads the folder, so callers can force a refresh without changing any
  /// property.
  /// </summary>
  public override void Refresh() {
    base.Refresh();
    PobierzZawartoscKatalogu();
  }
}

    /// <summary>
    /// The third argument carries the full path of the file that was double-clicked.
    /// </summary>
    public delegate void FileDoubleClickedEventHandler(object sender, EventArgs e, string filename);
    public delegate void SelectedFileChangedEventHandler(object sender, EventArgs e);
}
