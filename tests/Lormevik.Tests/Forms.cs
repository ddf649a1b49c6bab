using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lormevik.Tests
{
    /// <summary>
    /// The tests' ways into the add-ins' forms and controls: their members read and run by name,
    /// and the answers given to the windows that a command opens modally.
    /// </summary>
    internal static class Forms
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>A field or property of the owner, by name, declared on its type or a base type.</summary>
        public static object Get(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Declared);
                if (field != null)
                    return field.GetValue(owner);
                PropertyInfo property = type.GetProperty(name, Declared);
                if (property != null)
                    return property.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        public static T Get<T>(object owner, string name) => (T)Get(owner, name);

        /// <summary>
        /// Runs a method of the owner, by name and number of arguments, declared on its type or a
        /// base type; what it throws is thrown here as it is.
        /// </summary>
        public static object Call(object owner, string name, params object[] arguments)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(Declared).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments.Length);
                if (method == null)
                    continue;
                try
                {
                    return method.Invoke(owner, arguments);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        /// <summary>Raises a button's or link's handler, as a click does.</summary>
        public static void Click(object owner, string handler) => Call(owner, handler, null, EventArgs.Empty);

        /// <summary>An answer run once the modal loop has the form, so that it may open modal forms itself.</summary>
        public static Action<Form> Later(Action<Form> answer) => form => form.BeginInvoke(answer, form);

        /// <summary>OK on a dialog, as a click on its base's button (a dialog may declare an unused one of the same name).</summary>
        public static void Ok(Form dialog)
        {
            Type type = dialog.GetType();
            while (type.Name != "DialogParent")
                type = type.BaseType;
            ((Button)type.GetField("OKButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
        }

        public static Action<Form> Answer(DialogResult result) => form => form.DialogResult = result;

        /// <summary>Notes what a message box said (Mono draws its text, kept in msgbox_text) and closes it.</summary>
        public static Action<Form> Read(List<string> said) => form =>
        {
            said.Add(Get<string>(form, "msgbox_text"));
            form.Close();
        };

        /// <summary>A text of the add-ins' resources, in the current culture.</summary>
        public static string Text(string name) => Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject(name);

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool InternetSetCookie(string url, string name, string data);
    }
}
