/*
 * An empty public class with only a parameterless constructor, holding no state or behaviour.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Lormevik.SystemFramework.Exceptions;
using Msword = Microsoft.Office.Interop.Word;
namespace Lormevik.DocGen.Office.UtilWord {
    public class UtilContentType{
        public UtilContentType() {
        }
    }
}
