using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace MelteRio.Controls.PanelPageControl {
  /// <summary>
  /// Supplies the smart-tag menu for PanelPageControl on the design surface; the action list is
  /// created once on first request and reused afterwards.
  /// </summary>
  class PanelPageControlDesigner : ControlDesigner {

    /// <devdoc>
    /// Holds the actionlist collection.
    /// </devdoc>
    DesignerActionListCollection actionLists;

    /// <summary>
    /// Represents useful actions for the panel page control. Provides the context menu on the designer Surface.
    /// </summary>
    /// <remarks>Overrides the base class method.</remarks>
    public override DesignerActionListCollection ActionLists {
      get {
        if (actionLists == null) {
          actionLists = new DesignerActionListCollection();
          // The action list wraps the designed component, so menu edits go through the control's
          // own property descriptors.
          actionLists.Add(new PanelPageControlActionList(this.Component));
        }
        return actionLists;
      }
    }
  }

  #region PanelPageSelectorEditor class

  /// <summary>
  /// Provides a modal editor with selector interface for PanelPageControl
  /// </summary>
  public class PanelPageSelectorEditor : ObjectSelectorEditor {
    /// <summary>
    /// Fills the List with PanelPage objects only.
    /// </summary>
    protected override void FillTreeWithData(
        Selector selector, ITypeDescriptorContext context, IServiceProvider provider) {

      if (selector == null || context == null) {
        throw new ArgumentException(ToString());
      }

      // The base fill runs first; the loop below then adds a node for each panel page.
      base.FillTreeWithData(selector, context, provider);

      // The editor is reached from the property grid, where the instance is the control, or from
      // the smart-tag menu, where the instance is the action list; both cases resolve to the
      // control.
      PanelPageControl pageControl = context.Instance as PanelPageControl;
      if (pageControl == null) {
        PanelPageControlActionList actionList = context.Instance as PanelPageControlActionList;
        if (actionList != null) {
          pageControl = actionList.Component as PanelPageControl;
        }
      }

      if (pageControl != null && pageControl.PanelPages != null) {
        foreach (Panel panel in pageControl.PanelPages) {
          // Nodes are labelled by panel Name, so two pages with the same name show identical
          // labels but still select distinct panels.
          selector.AddNode(panel.Name, panel, null);
        }
      }
    }
  }

  #endregion //PanelPageSelectorEditor class

  #region PanelPageControlActionList class

  /// <summary>
  /// Represents useful actions for the panel page control
  /// </summary>
  /// <remarks>Provides the context menu on the designer Surface.</remarks>
  class PanelPageControlActionList : DesignerActionList {
    private readonly PanelPageControl control;
    private readonly DesignerActionUIService designerActionUIService;

    public PanelPageControlActionList(IComponent component)
        : base(component) {
      control = component as PanelPageControl;
      designerActionUIService = GetService(typeof(DesignerActionUIService)) as
          DesignerActionUIService;
    }

        public Panel[] PanelPages {
            get { return control.PanelPages; }
            set {
                // Setting through the property descriptor, not the control directly, lets the
                // designer record the change for undo and serialization.
                GetPropertyByName("PanelPages").SetValue(control, value);
                // Refresh rebuilds the menu so the SelectedPanel item and the panel count follow
                // the new collection.
                designerActionUIService.Refresh(control);
            }
        }

        [Editor(typeof(PanelPageSelectorEditor), typeof(UITypeEditor))]
    public Panel SelectedPanel {
      get { return control.SelectedPanel; }
      set { GetPropertyByName("SelectedPanel").SetValue(control, value); }
    }

    /// <summary>
    /// Helper method to retrieve a property using its name from the PanelPageControl.
    /// </summary>
    /// <param name="propName">Property name.</param>
    /// <remarks>Internal use only.</remarks>
    private PropertyDescriptor GetPropertyByName(String propName) {
      PropertyDescriptor prop = TypeDescriptor.GetProperties(control)[propName];
      if (prop != null) {
        return prop;
      } else {
        throw new ArgumentException(
            "Property is not found",
            propName);
      }
    }

    /// <summary>
    /// Retrieves sorted action items list.
    /// </summary>
    /// <remarks>Overrides the base class method.</remarks>
    public override DesignerActionItemCollection GetSortedActionItems() {
      DesignerActionItemCollection items = new DesignerActionItemCollection();
      items.Add(new DesignerActionHeaderItem("Properties", "Properties"));

            // SelectedPanel is offered only when at least one page exists, since the selector
            // would otherwise be empty.
            if (this.PanelPages != null && PanelPages.Length > 0) {
                items.Add(new DesignerActionPropertyItem(
                          "SelectedPanel",
                          "SelectedPanel",
                          "Properties",
                          "SelectedPanel"));
            }

      items.Add(new DesignerActionPropertyItem(
          "PanelPages",
          "PanelPage Collection",
          "Properties",
          "PanelPage Collection"));

            // A null collection is shown as a count of zero.
            string countInfo = string.Format("Panel count: {0}", (control.PanelPages != null ? control.PanelPages.Length : 0));
      items.Add(new DesignerActionTextItem(countInfo, "Info"));

      return items;
    }
  }// PanelPageControlActionList class
  #endregion PanelPageControlActionList class
}
