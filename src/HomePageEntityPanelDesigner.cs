/*
 * Design-time support for HomePageEntityPanel that lets its inner group control and link label be
 * selected and edited on the design surface under the names given.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    class HomePageEntityPanelDesigner : ControlDesigner {

        public override void Initialize(System.ComponentModel.IComponent comp) {
            base.Initialize(comp);
            HomePageEntityPanel entityPanel = (HomePageEntityPanel)comp;

            // Provide DesignTime Support for the sub controls
            this.EnableDesignMode(entityPanel.GroupControl, "HomePageEntityGroupControl");
            this.EnableDesignMode(entityPanel.LinkLabel, "HomePageEntityLinkLabel");
        }
    }
}
