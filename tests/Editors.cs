/*
 * Runs a property's UITypeEditor without a PropertyGrid. Edit gets the editor from the property
 * descriptor and passes one helper object as both the type-descriptor context and the service
 * provider. It returns whatever value the editor gives back. A drop-down request goes to the
 * supplied callback, so a test can work the editor's control, and a dialog request returns
 * DialogResult.None without showing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MetaDraw.Tests
{
    // The context and editor service that a PropertyGrid hands a UITypeEditor
    internal class UITypeEditorHelper : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        private readonly PropertyDescriptor property;
        private readonly object instance;
        private readonly Action<Control> dropDown;

        private UITypeEditorHelper(PropertyDescriptor property, object instance, Action<Control> dropDown)
        {
            this.property = property; this.instance = instance; this.dropDown = dropDown;
        }

        public static object Edit(PropertyDescriptor property, object instance, Action<Control> dropDown)
        {
            UITypeEditorHelper helper = new UITypeEditorHelper(property, instance, dropDown);
            // If the property declares no UITypeEditor, GetEditor yields null and the EditValue
            // call on the next line throws.
            UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            return editor.EditValue(helper, helper, property.GetValue(instance));
        }

        public IContainer Container { get { return null; } }
        public object Instance { get { return instance; } }
        public PropertyDescriptor PropertyDescriptor { get { return property; } }
        public void OnComponentChanged() { }
        public bool OnComponentChanging() { return true; }
        /// <summary>
        /// Only IWindowsFormsEditorService is served; an editor asking for any other service gets
        /// null.
        /// </summary>
        public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
        public void CloseDropDown() { }
        /// <summary>
        /// Runs the callback synchronously, so the editor's value is read only after the callback
        /// returns; CloseDropDown does nothing.
        /// </summary>
        public void DropDownControl(Control control) { dropDown(control); }
        public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }
    }
}
