/*
 * Describes a web method by its name, service, target namespace and input and output parameter
 * arrays, and collects such descriptions in a collection looked up by method name. Parameter pairs
 * a parameter name with a type name.
 */
using System;
using System.Collections.ObjectModel;

namespace Lormevik.DocGen.Contracts
{
    [Serializable]
    public class WebMethodInfo
    {
        #region Readonly Variables
        /// <summary>
        /// These fields are set only by the full constructor. The parameterless constructor leaves
        /// every field null, and the properties have no setters.
        /// </summary>
        private string _name;
        private string _service;
        private string _targetNamespace;
        private Parameter[] _inputParameters;
        private Parameter[] _outputParameters;
        #endregion

        #region Public Properties

        public string Name
        {
            get { return _name; }
        }

        public Parameter[] InputParameters
        {
            get { return _inputParameters; }
        }

        public Parameter[] OutputParameters
        {
            get { return _outputParameters; }
        }

        public string Service
        {
            get { return _service; }
        }

        public string TargetNamespace
        {
            get { return _targetNamespace; }
        }
        #endregion

        #region Contstructors
        public WebMethodInfo()
        {
        }

        /// <summary>
        /// The arrays are stored as given, not copied, so later changes to them show through
        /// InputParameters and OutputParameters.
        /// </summary>
        public WebMethodInfo(string name, string service, string targetNamespace, Parameter[] inputParameters, Parameter[] outputParameters)
        {
            this._name = name;
            this._service = service;
            this._inputParameters = inputParameters;
            this._outputParameters = outputParameters;
            this._targetNamespace = targetNamespace;
        }
        #endregion
    }

    [Serializable]
    public class WebMethodInfoCollection : KeyedCollection<string, WebMethodInfo>
    {
        public WebMethodInfoCollection()
        { 
        }

        /// <summary>
        /// Items are keyed by Name, so adding a second method with the same name throws.
        /// </summary>
        protected override string GetKeyForItem(WebMethodInfo webMethodInfo)
        {
            return webMethodInfo.Name;
        }
    }

    [Serializable]
    public struct Parameter
    {
        /// <summary>
        /// Plain fields. default(Parameter) leaves both fields null.
        /// </summary>
        public string Name;
        public string Type;

        public Parameter(String name, String type)
        {
            Name = name;
            Type = type;
        }
    }
}
