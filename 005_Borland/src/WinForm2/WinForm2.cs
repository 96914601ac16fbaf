/*
 * Fills two list boxes with eleven numbered entries each and lets the user drag entries from one
 * list to the other. A left-button press on either list starts a move drag of the item under the
 * cursor and remembers that list in sourcelb. On drop, every selected item of the remembered list
 * is copied to the target and then removed from the source. The static constructors chain
 * class-constructor runs from the form through its unit class to the Delphi System unit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;

namespace WinForm2
{
  [Borland.Delphi.TUnitName("WinForm2")]
  public class TWinForm2 : System.Windows.Forms.Form
  {
    /// <summary>Required designer variable.</summary>
    private Container Components;
		
    private ListBox ListBox1;
    private ListBox ListBox2;
    internal ListBox sourcelb;
    public string a;
		
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.ListBox1 = new System.Windows.Forms.ListBox();
      this.ListBox2 = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      //
      // ListBox1
      //
      this.ListBox1.AllowDrop = true;
      this.ListBox1.ItemHeight = 16;
      this.ListBox1.Location = new System.Drawing.Point(10, 9);
      this.ListBox1.Name = "ListBox1";
      this.ListBox1.SelectionMode = SelectionMode.MultiExtended;
      this.ListBox1.Size = new System.Drawing.Size(259, 212);
      this.ListBox1.TabIndex = 0;
      this.ListBox1.MouseDown += new MouseEventHandler(this.ListBox1_MouseDown);
      this.ListBox1.DragOver += new DragEventHandler(this.ListBox2_DragOver);
      this.ListBox1.DragDrop += new DragEventHandler(this.ListBox2_DragDrop);
      this.ListBox1.DragEnter += new DragEventHandler(this.ListBox1_DragEnter);
      //
      // ListBox2
      //
      this.ListBox2.AllowDrop = true;
      this.ListBox2.ItemHeight = 16;
      this.ListBox2.Location = new System.Drawing.Point(278, 9);
      this.ListBox2.Name = "ListBox2";
      this.ListBox2.Size = new System.Drawing.Size(260, 212);
      this.ListBox2.TabIndex = 1;
      this.ListBox2.MouseDown += new MouseEventHandler(this.ListBox1_MouseDown);
      this.ListBox2.DragOver += new DragEventHandler(this.ListBox2_DragOver);
      this.ListBox2.DragDrop += new DragEventHandler(this.ListBox2_DragDrop);
      //
      // TWinForm2
      //
      this.AutoScale = false;
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(547, 237);
      this.Controls.Add(this.ListBox2);
      this.Controls.Add(this.ListBox1);
      this.Name = "TWinForm2";
      this.Text = "Drag\'n\'drop (Windows Forms)";
      this.Load += new EventHandler(this.TWinForm2_Load);
      this.ResumeLayout(false);
    }
    private void TWinForm2_Load(object sender, System.EventArgs e)
    {
      int i;
      // Counting stops when i reaches 11, so each list gets entries 0 through 10, e.g. "Lista 1 :
      // 0" up to "Lista 1 : 10".
      i = 0;
      do 
      {
        ListBox1.Items.Add("Lista 1 : "+i);
        ListBox2.Items.Add("Lista 2 : "+i);
        i++;
      }
      while (!((i == 11)));
    }
	
    private void ListBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      ListBox lb;
      int index;

      lb = (ListBox)sender;
      // The pressed list is remembered because the drag data carries only one item's text, while
      // the drop handler moves all selected items of this list.
      sourcelb = (ListBox)sender;
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
          index = lb.IndexFromPoint(e.X, e.Y);
          if (index != ListBox.NoMatches)
          {
            // Mouse capture is released before the drag starts; DoDragDrop returns only when the
            // drag ends, so the drop handler runs during this call.
            lb.Capture = false;
            lb.DoDragDrop(lb.Items[index], System.Windows.Forms.DragDropEffects.Move);
          }
      }
    }
    
    private void ListBox2_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
    {
      // Only text offered with the move effect allowed is accepted; in any other case Effect is
      // left unchanged.
      if ((e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text)) && (e.AllowedEffect == System.Windows.Forms.DragDropEffects.Move))
      {
        e.Effect = System.Windows.Forms.DragDropEffects.Move;
      }
    }
    
    private void ListBox2_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      int I;
      ListBox Source, Target;
	
      Target = (ListBox)sender;
      // Text dragged in from another program has no source list: the dropped text is added.
      if (sourcelb == null)
      {
        Target.Items.Add(e.Data.GetData(System.Windows.Forms.DataFormats.Text));
        return;
      }
      for (I = 0, Source = sourcelb; I <= Source.Items.Count - 1; I++)
        {
          if (Source.GetSelected(I) == true)
            Target.Items.Add(Source.Items[I]);
        }
      // Removal runs from the last index down so that removing an item does not shift indices
      // still to be checked; a forward loop would skip the item after each removed one.
      for (I = Source.Items.Count - 1; I >= 0; I--)
        {
          if (Source.GetSelected(I) == true)
            Source.Items.Remove(Source.Items[I]);
        }
      // The drag is over, so a later drop from another program has no source list here.
      sourcelb = null;
    }
    private void Button1_Click(object sender, System.EventArgs e)
    {
    }

    private void ListBox1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
    }
    #region  Delphi Class Support  
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class p : Borland.Delphi.a
    {
      public static TWinForm2.p ah;
      #region  Constructor p  
      public p() :  base()
      {
        this.FInstanceTypeHandle = typeof(TWinForm2).TypeHandle;
        
      }// p
      
      #endregion  Constructor p  
      
      #region  Static Constructor p  
      static p() 
      {
        // The shared instance ah is created before TWinForm2's class constructor is forced to run.
        p.ah = new p();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinForm2).TypeHandle);
      }
      #endregion  Static Constructor p  
      
      #region  Virtual Class Method  
      public virtual object __n44d8890f883820620ec58307()
      {
        return new TWinForm2();
      }
      #endregion  Virtual Class Method 
    }// p
    #endregion  Delphi Class Support  
    
		#region  Constructor  
    public TWinForm2()
    {
      //
      // Required for Windows Forms support
      //
      this.InitializeComponent();
    }
    #endregion  Constructor 
		
    #region  Static Constructor  
    static TWinForm2()
    {
	  // Forces the unit class's static constructor to run before the form type is first used.
	  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm2.Units.WinForm2).TypeHandle);
    }
    #endregion  Static Constructor 
		
    #region  Dispose  
    protected override void Dispose(bool Disposing)
    {
      // Owned components are released only on explicit disposal, not from a finalizer.
      if (Disposing)
      {
        if (this.Components != null)
        {
          this.Components.Dispose();
        }
        
      }
      base.Dispose(Disposing);
    }// Dispose
    #endregion  Dispose  
  }// TWinForm2
  
}
namespace WinForm2.Units
{
  public sealed class WinForm2
  {
    private sealed class r
    {
      private TWinForm2 TWinForm2;
    }
    static WinForm2() 
    {
      // The Delphi System unit is initialized before ap is called.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      ap();
    }
    public static void ap()
    {
    }
  }// Unit Implementation
}
