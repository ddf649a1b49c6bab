using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lormevik.DocGen.Office;
using Microsoft.Office.Tools;
using Xunit;

namespace Lormevik.Tests
{
    /// <summary>
    /// The Word add-in's content sections pane: each section builder run from the pane's Add,
    /// behind the licence check, on the sample letter.
    /// </summary>
    public class WordContentTests
    {
        private static object Get(object owner, string name)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, all);
                if (field != null)
                    return field.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        private static T Get<T>(object owner, string name) => (T)Get(owner, name);

        private static void Call(object owner, string name, params object[] arguments)
        {
            try
            {
                owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(owner, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Runs the action once the current modal step has returned to the message loop.</summary>
        private static void Later(Action action, int delay = 300)
        {
            var timer = new Timer { Interval = delay };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                action();
            };
            timer.Start();
        }

        /// <summary>OK on the dialog, as a click; a dialog that refuses is closed.</summary>
        private static void Ok(Form dialog) => Later(() =>
        {
            Call(dialog, "OKButton_Click", null, EventArgs.Empty);
            if (dialog.DialogResult == DialogResult.None)
                dialog.Close();
        });

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        /// <summary>Runs the pane's Add with the builder answered by the given steps, in the letter.</summary>
        private static void Add(Action<dynamic, Control> run, params Action<Form>[] answers)
        {
            using (new Modal())
            using (var session = new OfficeSession("word", "Customer Letter.docx"))
            {
                session.Window.Show();
                var addIn = (ThisAddIn)session.AddIn;
                TemplateMetadata template = addIn.GetTemplateMetadata();
                CustomTaskPane pane = null;
                OfficeApplication.InsertContentSections(template, addIn.CustomTaskPanes, ref pane);
                using (var m = new Modal(answers))
                {
                    Call(pane.Control, "btnAddContent_Click", null, EventArgs.Empty);
                    System.IO.File.WriteAllLines("/tmp/j6/shown.txt", m.Shown);
                }
                run(typeof(TemplateMetadata).GetProperty("OwnerDocument").GetValue(template), pane.Control);
            }
        }

        [Fact]
        public void WordContentFromTheLibraryIsInsertedAndSaved()
        {
            string seen = null;
            Add((document, pane) =>
            {
                Assert.Equal("x", seen);
            }, builder =>
            {
                seen = "opened";
                var browser = Get(Get(Get<Control>(builder, "BuilderPanel").Controls[0], "SPFileBrowser"), "FolderTreeView");
                var tree = Get<TreeView>(browser, "SharePointTreeViewControl");
                seen = string.Join("|", All(tree.Nodes).Select(n => n.FullPath));
                builder.Close();
            });
        }
    }
}
