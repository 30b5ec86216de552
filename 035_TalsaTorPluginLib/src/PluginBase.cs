using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.PluginLib
{
    /// <summary>
    /// Base of every plugin: identity, the persisted plugin data and the controller it runs under.
    /// </summary>
    public class PluginBase : IDBase, IPlugin, IPluginData
    {
        /// <summary>Every edition flag, for plugins that run in all of them.</summary>
        protected const Edition AllEditions = Edition.All;

        private bool m_enabled = true;

        public PluginBase(string id, string name) : base(id, name)
        {
            Type = GetType().FullName;
            Assembly = GetType().Assembly.GetName().Name;
            Version = GetType().Assembly.GetName().Version.ToString();
        }

        public PluginBase(string id, string name, string description) : this(id, name) => Description = description;

        #region IPlugin

        public string Description { get; set; }

        /// <summary>Extra text about the plugin; defaults to its description.</summary>
        public virtual string Info { get => m_info ?? Description; protected set => m_info = value; }
        private string m_info;

        /// <summary>Defaults to the version of the plugin's assembly.</summary>
        public virtual string Version { get; set; }

        public Icon Icon { get; protected set; }

        public bool HasConfiguration { get; protected set; }

        /// <summary>The place in its menu, kept in the plugin's fields as its data keeps it.</summary>
        public int? Index
        {
            get => Fields.Get<int?>("Index");
            set => Fields.Set("Index", value);
        }

        /// <summary>The editions the plugin runs in, as recorded by <see cref="Requires"/>.</summary>
        public Edition EditionRequired { get; private set; } = Edition.Any;

        public bool ShouldSave { get; protected set; } = true;

        public bool ShouldUnload { get; protected set; }

        public IController Controller { get; private set; }

        /// <summary>Records the editions the plugin requires.</summary>
        protected void Requires(Edition edition) => EditionRequired = edition;

        public virtual bool SetController(IController controller)
        {
            Controller = controller;
            return true;
        }

        public virtual bool Configure(IWin32Window parent) => false;

        public virtual bool About(IWin32Window parent)
            => MessageBox.Show(parent, $"{Name} {Version}\r\n{Info}", Name) == DialogResult.OK;

        public virtual void Terminate() { }

        /// <summary>
        /// Creates the control of a plugin derived from a generic base whose type argument is an
        /// <see cref="IPluginControl"/> (GuiPluginBase&lt;T&gt;), bound to this plugin and controller.
        /// </summary>
        protected virtual IControl Create(IController controller)
        {
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                var controlType = type.IsGenericType ? type.GetGenericArguments().FirstOrDefault(x => typeof(IPluginControl).IsAssignableFrom(x)) : null;
                if (controlType == null) continue;
                var control = (IPluginControl)Activator.CreateInstance(controlType);
                control.Plugin = this;
                (control as IControllable)?.SetController(controller);
                return control;
            }
            return null;
        }

        #endregion

        #region IPluginData

        public string Type { get; set; }

        public string Assembly { get; set; }

        public bool Enabled
        {
            get => m_enabled;
            set
            {
                m_enabled = value;
                OnPropertyChanged();
            }
        }

        public string Key { get; set; }

        public int? Priority { get; set; }

        public IFieldCollection Fields { get; set; } = new FieldCollection();

        #endregion
    }
}
