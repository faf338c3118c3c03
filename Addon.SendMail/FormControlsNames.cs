using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Retail.Object;

namespace Addon.SendMail
{
    /// <summary>
    /// The members of a report form the auto mail drives, named per menu in
    /// MenuFormManager.AutoMailControls ("Key=Name;..."): the methods it calls and the filter
    /// controls and grids it fills and exports. A name not given leaves that step out.
    /// </summary>
    public class FormControlsNames
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly Dictionary<string, string> m_Names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public FormControlsNames(MenuManager menuManager)
        {
            foreach (string pair in (menuManager.m_MenuFormManager?.AutoMailControls ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    m_Names[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
            }
        }

        private string Name(string key)
        {
            string name;
            return m_Names.TryGetValue(key, out name) ? name : string.Empty;
        }

        public string OnLoad { get { return Name("OnLoad"); } }
        public string ControlInIt { get { return Name("ControlInIt"); } }
        public string RefreshData { get { return Name("RefreshData"); } }
        public string UGridView { get { return Name("UGridView"); } }
        public string ucDateBetween { get { return Name("ucDateBetween"); } }
        public string ucCommandBarExt { get { return Name("ucCommandBarExt"); } }
        public string ucQuickFindPOS { get { return Name("ucQuickFindPOS"); } }
        public string ucCustomerSearch_Simple_Store { get { return Name("ucCustomerSearch_Simple_Store"); } }
        public string ucCustomerSearch_Simple_Employee { get { return Name("ucCustomerSearch_Simple_Employee"); } }
        public string ucCustomerSearch_Simple_Customer { get { return Name("ucCustomerSearch_Simple_Customer"); } }
        public string ucCustomerSearch_Simple_Vendor { get { return Name("ucCustomerSearch_Simple_Vendor"); } }

        public void InvokeOnload(Type type, object form) { Invoke(OnLoad, type, form); }
        public void InvokeControlInIt(Type type, object form) { Invoke(ControlInIt, type, form); }
        public void InvokeRefreshData(Type type, object form) { Invoke(RefreshData, type, form); }

        /// <summary>Calls the named method of the form, without arguments or as an event handler.</summary>
        private static void Invoke(string methodName, Type type, object form)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                return;
            }
            MethodInfo method = type.GetMethods(Members).Where(m => m.Name == methodName)
                .OrderBy(m => m.GetParameters().Length)
                .FirstOrDefault(m => m.GetParameters().Length == 0 || m.GetParameters().Length == 2);
            if (method == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }
            try
            {
                method.Invoke(form, method.GetParameters().Length == 0 ? null : new object[] { form, EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException ?? ex;
            }
        }

        /// <summary>A field of the given name whose type is, or derives from, the control type.</summary>
        public static bool IsValidControl(FieldInfo field, string name, Type controlType)
        {
            return !string.IsNullOrEmpty(name) && field.Name == name && controlType.IsAssignableFrom(field.FieldType);
        }

        /// <summary>
        /// Sets the values on the form's named control of that type; where conditions are given,
        /// only on a control whose properties hold those values.
        /// </summary>
        public void SetControlPropreties(string name, Type controlType, object form, Type type, Dictionary<string, object> values, Dictionary<string, object> conditions = null)
        {
            foreach (FieldInfo field in type.GetFields(Members).Where(f => IsValidControl(f, name, controlType)))
            {
                object control = field.GetValue(form);
                if (control == null)
                {
                    continue;
                }
                if (conditions != null && !conditions.All(c => Equals(control.GetType().GetProperty(c.Key)?.GetValue(control, null), c.Value)))
                {
                    continue;
                }
                foreach (KeyValuePair<string, object> value in values)
                {
                    control.GetType().GetProperty(value.Key).SetValue(control, value.Value, null);
                }
            }
        }
    }
}
