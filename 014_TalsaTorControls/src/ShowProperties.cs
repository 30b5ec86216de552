using System;
using System.Diagnostics;
using TalsaTor.Interfaces;
using TalsaTor.Core;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Command that opens the shared property window on one object and returns that window, or null
    /// when no window could be found or created.
    /// </summary>
    public class ShowProperties : Command<IForm>
    {
        // This is the object that will be displayed. It could be anything and it will
        // be a factor in determining which page (tab) is displayed when the form is 
        // opened.
        private readonly object m_obj;

        /// <summary>
        /// A null object is rejected here, so Execute never has to pass null to SetObject.
        /// </summary>
        public ShowProperties(object obj) => m_obj
            = obj ?? throw new ArgumentNullException(nameof(obj));

        public override IForm Execute(IController controller)
        {
            // Retrieve a PropertyForm (if the form got lost it will re-create it.)
            var form = controller.UIManager.FindOrCreateWindow<PropertyForm>();
            if (form == null)
            {
                Trace.TraceWarning($"ShowProperties.Execute: Form is null ");
                return null;
            }

            // Set the object to be shown on the form        
            form.SetObject(m_obj);

            // A form with no DockPanel has never been docked and must be opened by the controller.
            // A hidden form already has a place and only needs Show; otherwise OpenWindow brings
            // it to the front.
            if (form.DockPanel == null) controller.OpenWindow(form);    // Open the form
            else if (form.IsHidden) form.Show();                        // Show the form
            else controller.OpenWindow(form);                           // Make the window the active one

            return form;
        }
    }

    // Supports the following case:
    // - A Map's name, links, properties of container
    public class ShowMapProperties : ShowProperties
    {
        public ShowMapProperties(IMap map) : base(map) { }
    }

    // Supports the following cases
    // - Layer properties
    // - Feature Layer legend, table properties, labels among others
    public class ShowLayerProperties : ShowProperties
    {
        public ShowLayerProperties(ILayer layer) : base(layer) { }
    }

    public class ShowFeatureProperties : ShowProperties
    {
        public ShowFeatureProperties(IFeature feature) : base(feature) { }
    }
}
