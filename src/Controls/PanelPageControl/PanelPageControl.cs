using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace MelteRio.Controls.PanelPageControl {
  #region PanelPageControl class

  [Designer(typeof(PanelPageControlDesigner))]
  public class PanelPageControl : Panel {
    /// <summary>
    /// PanelPages collection
    /// </summary>
    private Panel[] panelPages;
    /// <summary>
    /// Index of selected panel
    /// </summary>
    private int selectedIndex;
    /// <summary>
    /// Currently selected panel
    /// </summary>
    private Panel selectedPanel;

    #region Events

    /// <summary>
    /// Fires when panel changed
    /// </summary>
    public event EventHandler SelectionChanged = delegate { };

    #endregion


    #region Properties

    /// <summary>
    /// The selected panel property
    /// </summary>
    [Category("PanelPageControl")]
    [Description("Selected panel")]
    [Editor(typeof(PanelPageSelectorEditor), typeof(UITypeEditor))]
    public Panel SelectedPanel {
      get {
        // With no page collection this always reports null, even if a panel was assigned earlier.
        return PanelPages != null ? selectedPanel : null;
      }
      set {
        // A panel not in PanelPages gives index -1 but is still shown by SelectPanel.
        selectedIndex = GetIndexFromPanel(value);
        SelectPanel(value);
      }
    }

    /// <summary>
    /// The PanelPages collection property
    /// </summary>
[Category("PanelPageControl")]
[Description("PanelPage Collection")]
    public Panel[] PanelPages {
      get {
        return panelPages;
      }
      set {
        if (value != null) {
          panelPages = value;
                    // A first page is auto-selected only while no valid index is held; the field
                    // starts at 0, so this runs only after a non-member panel set the index to -1.
                    // A null value is ignored, keeping the old pages.
                    if (panelPages.Length != 0 && selectedIndex < 0) {
            selectedIndex = 0;
            selectedPanel = value[selectedIndex];
            SelectPanel(selectedPanel);
          }
        }
      }
    }

    /// <summary>
    /// The selected panel index property
    /// </summary>
    [Category("PanelPageControl")]
    [Description("Index of selected page")]
    public int SelectedIndex {
      get {
                return PanelPages != null ? selectedIndex : -1;
      }
      set {
        if (PanelPages != null && PanelPages.Length != 0) {
                    // Valid range is 0 to Length - 1; e.g. with 3 pages, 3 throws. With no pages
                    // the assignment is silently ignored.
                    if (value < 0 || value > PanelPages.Length - 1) {
            throw new ArgumentException("SelectedIndex");
          } else {
            selectedIndex = value;
                        SelectPanel(PanelPages[value]);
          }
        }
      }
    }
    #endregion //Properties

    #region Methods

    /// <summary>
    /// Left empty so the base Panel add handling does not run.
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e) {
    }

    private void SelectPanel(Panel selectingPanel) {
      // Reselecting the current panel does nothing and raises no SelectionChanged.
      if (selectingPanel == selectedPanel) {
        return;
      }

      // A null panel clears the selection: the current page is removed and none is added.
      selectingPanel?.BringToFront();
      // Only one page is a child at a time: the old page is removed before the new one is added
      // and docked to fill.
      this.Controls.Remove(selectedPanel);
      selectedPanel = selectingPanel;
      this.Controls.Add(selectedPanel);
      if (selectedPanel != null && selectedPanel.Dock != DockStyle.Fill) {
        selectedPanel.Dock = DockStyle.Fill;
      }
      SelectionChanged(this, EventArgs.Empty);
    }

    private int GetIndexFromPanel(Panel panel) {
      if (PanelPages == null) {
        return -1;
      }
            for (int a = 0; a < PanelPages.Length; a++) {
        if (panel == PanelPages[a]) {
          return a;
        }
      }
      return -1;
    }

    #endregion //Methods

    /// <see cref="Control.Dispose(bool)"/>
    protected override void Dispose(bool disposing) {
      // Each page is disposed here, on Dispose() only, because unselected pages are not children
      // and base disposal would not reach them; failures are swallowed so base disposal still runs.
      try {
        if (disposing && PanelPages != null) {
          foreach (Panel panel in PanelPages) {
            panel.Dispose();
          }
        }
      } catch {
      }
      base.Dispose(disposing);
    }
  } // PanelPageControl
  #endregion //PanelPageControl class
}
