using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
#else
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.DataSourceBuilders
#else
namespace Lormevik.DocGen.Office.DataSourceBuilders
#endif
{
    /// <summary>
    /// Builds a data source from a web method of a SOAP web service. The service's WSDL is
    /// compiled to a proxy; the method's parameters become input tags, each mapped to a list field
    /// or given a value, and its result becomes the output tags (a table tag for an array).
    /// </summary>
    public class WebServiceBuilder : UserControl, IDataSourceBuilder
    {
        private TemplateMetadata _templateMetadata;
        private List<string[]> _spListFields = new List<string[]>();
        private string _dataSourceName = string.Empty;
        private Guid _uniqueId;
        private LormevikCredentials _credentials = new LormevikCredentials();
        private Type _proxyType;
        private string _targetNamespace = string.Empty;
        private List<Tag> _inputTags = new List<Tag>();
        private List<Tag> _outputTags = new List<Tag>();

        private Label UrlLabel;
        private TextBox UrlTextBox;
        private Button LoadMethodsButton;
        private LinkLabel CredentialsLinkLabel;
        private Label MethodLabel;
        private ComboBox MethodComboBox;
        private Label InputsLabel;
        private TableLayoutPanel InputsTable;
        private Label OutputsLabel;
        private ListView OutputsListView;
        private ColumnHeader columnHeaderTag;
        private ColumnHeader columnHeaderType;

        public WebServiceBuilder()
        {
            InitializeComponent();
        }

        public string DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }

        public string CurrentDataSourceName { get; set; }

        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
        {
            _templateMetadata = templateMetadata;
            _spListFields = spListFields ?? new List<string[]>();
            _uniqueId = Guid.NewGuid();
        }

        /// <summary>
        /// Shows a stored data source; its method can be changed after the methods are loaded again.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
        {
            InitializePanel(templateMetadata, spListFields);
            var provider = (WebServiceDataProviderBase)dataSource.DataProvider;
            _uniqueId = dataSource.UniqueId;
            _dataSourceName = dataSource.Name;
            CurrentDataSourceName = dataSource.Name;
            _credentials = provider.Credentials ?? new LormevikCredentials();
            _targetNamespace = provider.TargetNamespace;
            UrlTextBox.Text = provider.FullUrl;
            MethodComboBox.Items.Add(provider.Method);
            MethodComboBox.SelectedItem = provider.Method;
            _inputTags = dataSource.Tags.Where(t => t.IsInputTag == true.ToString()).ToList();
            _outputTags = dataSource.Tags.Where(t => t.IsInputTag != true.ToString()).ToList();
            ShowTags();
        }

        public DataSourceBase GetDataSource()
        {
            if (MethodComboBox.SelectedItem == null)
                return null;

            var dataSource = new DataSourceBase
            {
                Name = _dataSourceName,
                UniqueId = _uniqueId,
                Tags = new List<Tag>(),
                DataProvider = new WebServiceDataProviderBase
                {
                    Type = SharePointSourceType.WebServices,
                    FullUrl = UrlTextBox.Text.Trim(),
                    Method = (string)MethodComboBox.SelectedItem,
                    TargetNamespace = _targetNamespace,
                    Credentials = _credentials
                }
            };

            for (int i = 0; i < _inputTags.Count; i++)
            {
                // The value box offers the list fields by internal name; anything else typed is a value.
                string value = InputsTable.GetControlFromPosition(1, i).Text;
                Tag tag = _inputTags[i];
                tag.Mapped = _spListFields.Any(field => field[0] == value) ? value : null;
                tag.UserValue = tag.Mapped == null ? value : null;
            }

            foreach (Tag tag in _inputTags.Concat(_outputTags))
            {
                Rename(tag, dataSource);
                dataSource.Tags.Add(tag);
            }
            return dataSource;
        }

        /// <summary>
        /// Runs the method once through the proxy that LoadMethods built, with the typed values and
        /// the list fields' values of a picked list item, and shows what it returns.
        /// </summary>
        public void Test()
        {
            if (_outputTags.Count == 0)
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationOutputFieldsCount", CultureInfo.CurrentCulture));
            // A stored source shown again has no proxy until its methods are loaded again.
            if (_proxyType == null)
                return;

            MethodInfo method = WebMethods().First(m => m.Name == (string)MethodComboBox.SelectedItem);
            ParameterInfo[] parameters = method.GetParameters();
            var inputs = new object[parameters.Length];
            Hashtable listItem = null;
            if (parameters.Length > 0)
            {
                using (var selectListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
                {
                    if (selectListItem.ShowDialog() != DialogResult.OK)
                        return;
                    listItem = selectListItem.InputFields;
                }
            }
            for (int i = 0; i < parameters.Length; i++)
            {
                Tag tag = _inputTags[i];
                object value = tag.Mapped == null ? tag.UserValue : listItem == null ? null : listItem[tag.Mapped];
                try
                {
                    // An object parameter takes the value as it is; the others are converted to their type.
                    inputs[i] = parameters[i].ParameterType == typeof(object) ? value : TypeDescriptor.GetConverter(parameters[i].ParameterType).ConvertFromInvariantString(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                catch (Exception)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + tag.FriendlyName);
                }
            }

            var proxy = (SoapHttpClientProtocol)Activator.CreateInstance(_proxyType);
            proxy.Url = UrlTextBox.Text.Trim();
            proxy.Credentials = string.IsNullOrEmpty(_credentials.UserName) ? CredentialCache.DefaultCredentials : new NetworkCredential(_credentials.UserName, _credentials.Password, _credentials.Domain);
            object result;
            try
            {
                result = method.Invoke(proxy, inputs);
            }
            catch (TargetInvocationException ex)
            {
                // The service's fault (a SoapException) goes to the caller, which shows it.
                throw ex.InnerException;
            }

            var values = new List<object>();
            AddOutputValues(values, result, method.ReturnType, false, 0);
            using (var testResults = new TagTestResults(_outputTags.Select((tag, i) => new EngineTag(tag.Name, values[i], values[i] == null ? null : values[i].GetType())).ToList(), _outputTags))
                testResults.ShowDialog();
        }

        private void Rename(Tag tag, DataSourceBase dataSource)
        {
            tag.Name = _dataSourceName + "WSS." + tag.FriendlyName;
            tag.DataSourceBase = dataSource;
            foreach (Tag child in tag.ChildTags)
                Rename(child, dataSource);
        }

        private void LoadMethodsButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string proxyPath = AppDomainLoader.CreateTagLibraryProxy(UrlTextBox.Text.Trim(), _credentials);
                _proxyType = Assembly.LoadFrom(proxyPath).GetTypes().First(type => typeof(SoapHttpClientProtocol).IsAssignableFrom(type));
                var binding = (WebServiceBindingAttribute)_proxyType.GetCustomAttributes(typeof(WebServiceBindingAttribute), false).FirstOrDefault();
                _targetNamespace = binding == null ? string.Empty : binding.Namespace;

                MethodComboBox.Items.Clear();
                foreach (MethodInfo method in WebMethods())
                    MethodComboBox.Items.Add(method.Name);
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private IEnumerable<MethodInfo> WebMethods()
        {
            return _proxyType.GetMethods().Where(method => method.IsDefined(typeof(SoapDocumentMethodAttribute), false) || method.IsDefined(typeof(SoapRpcMethodAttribute), false));
        }

        private void MethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_proxyType == null)
                return;
            MethodInfo method = WebMethods().First(m => m.Name == (string)MethodComboBox.SelectedItem);

            _inputTags = method.GetParameters().Select(parameter => NewTag(parameter.Name, parameter.ParameterType.FullName, false, true)).ToList();
            _outputTags = new List<Tag>();
            if (method.ReturnType != typeof(void))
                AddOutputTags(_outputTags, method.Name + "Result", method.ReturnType, null, 0);
            ShowTags();
        }

        /// <summary>
        /// A simple value gives one tag, an array a table tag with the element's members as columns
        /// (a simple element one column named after its type), and a class one tag per public member
        /// (nested classes down to three levels).
        /// </summary>
        private static void AddOutputTags(List<Tag> tags, string name, Type type, Tag parent, int depth)
        {
            if (IsSimple(type))
            {
                tags.Add(NewTag(name, type.FullName, false, false, parent));
            }
            else if (type.IsArray && parent == null)
            {
                Tag table = NewTag(name, "System.Data.DataTable", true, false);
                tags.Add(table);
                AddOutputTags(table.ChildTags, IsSimple(type.GetElementType()) ? type.GetElementType().Name : string.Empty, type.GetElementType(), table, depth + 1);
            }
            else if (!type.IsArray && depth < 3)
            {
                foreach (MemberInfo member in type.GetProperties().Cast<MemberInfo>().Concat(type.GetFields()))
                {
                    Type memberType = member is PropertyInfo ? ((PropertyInfo)member).PropertyType : ((FieldInfo)member).FieldType;
                    AddOutputTags(tags, member.Name, memberType, parent, depth + 1);
                }
            }
        }

        /// <summary>
        /// The result's values in the order AddOutputTags made the tags; an array gives a table
        /// with one row per element.
        /// </summary>
        private static void AddOutputValues(List<object> values, object value, Type type, bool inTable, int depth)
        {
            if (IsSimple(type))
            {
                values.Add(value);
            }
            else if (type.IsArray && !inTable)
            {
                var table = new DataTable();
                foreach (object element in (Array)value ?? new object[0])
                {
                    var row = new List<object>();
                    AddOutputValues(row, element, type.GetElementType(), true, depth + 1);
                    while (table.Columns.Count < row.Count)
                        table.Columns.Add();
                    table.Rows.Add(row.ToArray());
                }
                values.Add(table);
            }
            else if (!type.IsArray && depth < 3)
            {
                foreach (MemberInfo member in type.GetProperties().Cast<MemberInfo>().Concat(type.GetFields()))
                {
                    Type memberType = member is PropertyInfo ? ((PropertyInfo)member).PropertyType : ((FieldInfo)member).FieldType;
                    object memberValue = value == null ? null : member is PropertyInfo ? ((PropertyInfo)member).GetValue(value, null) : ((FieldInfo)member).GetValue(value);
                    AddOutputValues(values, memberValue, memberType, inTable, depth + 1);
                }
            }
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid);
        }

        private static Tag NewTag(string name, string type, bool isTable, bool isInput, Tag parent = null)
        {
            return new Tag
            {
                FriendlyName = name,
                Type = type,
                IsTable = isTable.ToString(),
                IsInputTag = isInput.ToString(),
                IsImageTag = false.ToString(),
                ChildTags = new List<Tag>(),
                Parent = parent
            };
        }

        /// <summary>
        /// One value box per input (list fields to pick, or a typed value) and the output tags.
        /// </summary>
        private void ShowTags()
        {
            InputsTable.Controls.Clear();
            InputsTable.RowCount = _inputTags.Count;
            for (int i = 0; i < _inputTags.Count; i++)
            {
                var valueBox = new ComboBox { Width = 250, Text = _inputTags[i].Mapped ?? _inputTags[i].UserValue };
                valueBox.Items.AddRange(_spListFields.Select(field => (object)field[0]).ToArray());
                InputsTable.Controls.Add(new Label { Text = _inputTags[i].FriendlyName, AutoSize = true }, 0, i);
                InputsTable.Controls.Add(valueBox, 1, i);
            }

            OutputsListView.Items.Clear();
            foreach (Tag tag in _outputTags)
            {
                OutputsListView.Items.Add(new ListViewItem(new[] { tag.FriendlyName, tag.Type }));
                foreach (Tag child in tag.ChildTags)
                    OutputsListView.Items.Add(new ListViewItem(new[] { "    " + child.FriendlyName, child.Type }));
            }
        }

        private void CredentialsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var dialog = new WebserviceCredentialsDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _credentials.UserName = dialog.Username;
                    _credentials.Password = dialog.Password;
                    _credentials.Domain = dialog.Domain;
                }
            }
        }

        private void InitializeComponent()
        {
            this.UrlLabel = new Label();
            this.UrlTextBox = new TextBox();
            this.LoadMethodsButton = new Button();
            this.CredentialsLinkLabel = new LinkLabel();
            this.MethodLabel = new Label();
            this.MethodComboBox = new ComboBox();
            this.InputsLabel = new Label();
            this.InputsTable = new TableLayoutPanel();
            this.OutputsLabel = new Label();
            this.OutputsListView = new ListView();
            this.columnHeaderTag = new ColumnHeader();
            this.columnHeaderType = new ColumnHeader();
            this.SuspendLayout();
            // 
            // UrlLabel
            // 
            this.UrlLabel.AutoSize = true;
            this.UrlLabel.Location = new System.Drawing.Point(3, 8);
            this.UrlLabel.Text = "Web service url:";
            // 
            // UrlTextBox
            // 
            this.UrlTextBox.Location = new System.Drawing.Point(110, 5);
            this.UrlTextBox.Name = "UrlTextBox";
            this.UrlTextBox.Size = new System.Drawing.Size(300, 20);
            // 
            // LoadMethodsButton
            // 
            this.LoadMethodsButton.Location = new System.Drawing.Point(416, 3);
            this.LoadMethodsButton.Name = "LoadMethodsButton";
            this.LoadMethodsButton.Size = new System.Drawing.Size(90, 23);
            this.LoadMethodsButton.Text = "Get methods";
            this.LoadMethodsButton.Click += new EventHandler(this.LoadMethodsButton_Click);
            // 
            // CredentialsLinkLabel
            // 
            this.CredentialsLinkLabel.AutoSize = true;
            this.CredentialsLinkLabel.Location = new System.Drawing.Point(110, 30);
            this.CredentialsLinkLabel.Text = "Credentials";
            this.CredentialsLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CredentialsLinkLabel_LinkClicked);
            // 
            // MethodLabel
            // 
            this.MethodLabel.AutoSize = true;
            this.MethodLabel.Location = new System.Drawing.Point(3, 55);
            this.MethodLabel.Text = "Web method:";
            // 
            // MethodComboBox
            // 
            this.MethodComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.MethodComboBox.Location = new System.Drawing.Point(110, 52);
            this.MethodComboBox.Name = "MethodComboBox";
            this.MethodComboBox.Size = new System.Drawing.Size(300, 21);
            this.MethodComboBox.SelectedIndexChanged += new EventHandler(this.MethodComboBox_SelectedIndexChanged);
            // 
            // InputsLabel
            // 
            this.InputsLabel.AutoSize = true;
            this.InputsLabel.Location = new System.Drawing.Point(3, 85);
            this.InputsLabel.Text = "Inputs (list field or value):";
            // 
            // InputsTable
            // 
            this.InputsTable.AutoScroll = true;
            this.InputsTable.ColumnCount = 2;
            this.InputsTable.Location = new System.Drawing.Point(3, 103);
            this.InputsTable.Name = "InputsTable";
            this.InputsTable.Size = new System.Drawing.Size(503, 110);
            // 
            // OutputsLabel
            // 
            this.OutputsLabel.AutoSize = true;
            this.OutputsLabel.Location = new System.Drawing.Point(3, 220);
            this.OutputsLabel.Text = "Output tags:";
            // 
            // OutputsListView
            // 
            this.OutputsListView.Columns.AddRange(new[] { this.columnHeaderTag, this.columnHeaderType });
            this.OutputsListView.Location = new System.Drawing.Point(3, 238);
            this.OutputsListView.Name = "OutputsListView";
            this.OutputsListView.Size = new System.Drawing.Size(503, 150);
            this.OutputsListView.View = View.Details;
            // 
            // columnHeaderTag
            // 
            this.columnHeaderTag.Text = "Tag";
            this.columnHeaderTag.Width = 250;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.Width = 200;
            // 
            // WebServiceBuilder
            // 
            this.Controls.Add(this.UrlLabel);
            this.Controls.Add(this.UrlTextBox);
            this.Controls.Add(this.LoadMethodsButton);
            this.Controls.Add(this.CredentialsLinkLabel);
            this.Controls.Add(this.MethodLabel);
            this.Controls.Add(this.MethodComboBox);
            this.Controls.Add(this.InputsLabel);
            this.Controls.Add(this.InputsTable);
            this.Controls.Add(this.OutputsLabel);
            this.Controls.Add(this.OutputsListView);
            this.Name = "WebServiceBuilder";
            this.Size = new System.Drawing.Size(510, 392);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
