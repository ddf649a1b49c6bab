using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace Lormevik.Tests
{
    public class ViewsTests
    {
        /// <summary>
        /// Every form, pane and control of both add-ins builds its view from its resources: each
        /// type is constructed through its own constructor, with empty arguments; a failure for
        /// want of a document or a server is no resource error, and the windows it opens are closed.
        /// </summary>
        [Fact]
        public void EveryFormAndControlFindsItsResources()
        {
            var missing = new List<string>();
            var addIns = new[] { typeof(Lormevik.DocGen.Office.ThisAddIn).Assembly, typeof(Lormevik.SlideGen.Office.ThisAddIn).Assembly };
            using (new Modal())
                foreach (Type type in addIns.SelectMany(a => a.GetTypes()).Where(t => typeof(Control).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace.StartsWith("Lormevik")))
                {
                    ConstructorInfo constructor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
                    try
                    {
                        ((Control)constructor.Invoke(constructor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray())).Dispose();
                    }
                    catch (TargetInvocationException ex)
                    {
                        for (Exception e = ex; e != null; e = e.InnerException)
                            if (e is MissingManifestResourceException)
                                missing.Add(type.FullName + ": " + e.Message);
                    }
                }
            Assert.Empty(missing);
        }
    }
}
