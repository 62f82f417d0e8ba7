/*
 * Builds one page of WPF controls from a single data row and appends them to content in turn:
 * header rows, pass/fail items for filled POM_WO_ columns, measured-versus-limit rows for
 * POM_MW_/POM_GW_ column pairs, value rows for POM_TF_ columns, additional tests parsed from one
 * delimited string, then an overall verdict, cycle and next-date rows, and the inspector, tester
 * and warnings rows. Verdicts flow one way: a toggled visual item calls
 * RefreshVisualResultsEvaluation, which sets the visual summary and then calls
 * RefreshPageEvaluation, while value-limit items call RefreshPageEvaluation directly. Edits to the
 * measurement date or the cycle recompute the next-control date. The constructor must set the
 * entries and create the lists before GenerateTable runs, because GenerateTable reads them all.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using PATLite.Model.PrintDocument;
using PATLite.Model.DictionaryHandlers;
using PATLite.ViewModel;

namespace PATLite.View.PrintDocumentElements
{
    /// <summary>
    /// Interaction logic for PageDocumentElement.xaml
    /// </summary>
    public partial class PageDocumentElement : Page
    {
        #region Private fields

        /// <summary>
        /// Source of the order number and the reason of test shown in the header.
        /// </summary>
        private AppViewModel _viewModel;
        /// <summary>
        /// The row every value on the page is read from; column names decide which elements are
        /// built.
        /// </summary>
        private System.Data.DataRowView _dataRow;
        
        /// <summary>
        /// Elements collected while building, so the refresh methods can read their results after
        /// construction; the functional list is filled but no verdict reads it.
        /// </summary>
        private List<TextButtonDocumentElement> _visualEvaluationDocumentElements = null;
        private List<TextValueDocumentElement> _functionalEvaluationDocumentElements = null;
        private List<TextButtonDocumentElement> _additionalTestEvaluationDocumentElements = null;
        private List<TextValueLimitDocumentElement> _valueLimitEvaluationDocumentElements = null;

        /// <summary>
        /// Section summaries stay null when their section has no items, and both refresh methods
        /// skip a null summary.
        /// </summary>
        private EvaluationDocumentElement _visualEvaluationElement = null;
        private EvaluationDocumentElement _functionalEvaluationElement = null;
        private EvaluationDocumentElement _additionalTestsEvaluationElement = null;
        /// <summary>
        /// Not null-checked in RefreshPageEvaluation, so it must exist before the first refresh;
        /// GenerateTable creates it just before that call.
        /// </summary>
        private EvaluationDocumentElement _pageEvaluationElement = null;

        /// <summary>
        /// Kept as fields so that RecalculateNextControlDate can read the date and cycle and write
        /// the next date after construction.
        /// </summary>
        private TextValueDocumentElement _measurementDateDocumentElement = null;
        private TextValueDocumentElement _cycleDocumentElement = null;
        private TextValueDocumentElement _nextDateDocumentElement = null;

        #endregion

        #region Public properties

        public ClientDictionaryEntry Client { get; set; }

        public ClientDictionaryEntry Customer { get; set; }

        public InspectorDictionaryEntry Inspector { get; set; }

        public MeterDictionaryEntry Meter { get; set; }

        /// <summary>
        /// Setter only, and it reaches only the visual items: it swaps their buttons for plain
        /// labels. Every other element keeps whatever state it was built with.
        /// </summary>
        public bool IsPrintable
        {
            set 
            {
                foreach (TextButtonDocumentElement textButtonPageElement in _visualEvaluationDocumentElements)
                {
                    textButtonPageElement.IsPrintable = value;
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// pageWidth and pageHeight size mainGrid; the entries are stored before GenerateTable,
        /// which reads Client, Customer, Inspector and Meter.
        /// </summary>
        public PageDocumentElement(AppViewModel viewModel, ClientDictionaryEntry client, ClientDictionaryEntry customer, InspectorDictionaryEntry inspector, MeterDictionaryEntry meter,  System.Data.DataRowView dataRow, double pageWidth, double pageHeight)
        {
            this.InitializeComponent();

            Client = client;
            Customer = customer;
            Inspector = inspector;
            Meter = meter;

            _viewModel = viewModel;
            _dataRow = dataRow;
            // The lists must exist before GenerateTable adds to them.
            _visualEvaluationDocumentElements = new List<TextButtonDocumentElement>();
            _functionalEvaluationDocumentElements = new List<TextValueDocumentElement>();
            _valueLimitEvaluationDocumentElements = new List<TextValueLimitDocumentElement>();
            _additionalTestEvaluationDocumentElements = new List<TextButtonDocumentElement>();

            mainGrid.Width = pageWidth;
            mainGrid.Height = pageHeight;

            GenerateTable();
        }

        #endregion

        #region Private methods
               
        /// <summary>
        /// Summary is Negative as soon as one visual item is Negative, else Positive. For example,
        /// with items Positive, Negative, Positive the loop stops at the second and the summary
        /// becomes Negative. With no visual items the summary is null and is left alone, but the
        /// page verdict is still refreshed.
        /// </summary>
        private void RefreshVisualResultsEvaluation(object sender, EventArgs e)
        {
            if (_visualEvaluationElement != null)
            {
                var allPositive = true;
                foreach (TextButtonDocumentElement textButtonPageElement in _visualEvaluationDocumentElements)
                {
                   if (textButtonPageElement.Result == EvaluationHandler.ResultTypes.Negative)
                    {
                        allPositive = false;
                        break;
                    }
                }
                if (allPositive)
                {
                    _visualEvaluationElement.Result = EvaluationHandler.ResultTypes.Positive;
                } 
                else
                {
                    _visualEvaluationElement.Result = EvaluationHandler.ResultTypes.Negative;
                }
            }

            // Always chained, so a toggled visual item also updates the page verdict.
            RefreshPageEvaluation(this, EventArgs.Empty);
        }

        /// <summary>
        /// The first Negative found wins, checked in this order: visual summary, functional
        /// summary, additional-tests summary, then each value-limit row. The page is Positive only
        /// when none of them is Negative. For example, a functional summary of Negative returns
        /// before any limit row is read.
        /// </summary>
        private void RefreshPageEvaluation(object sender, EventArgs e)
        {
            if ((_visualEvaluationElement != null) && (_visualEvaluationElement.Result == EvaluationHandler.ResultTypes.Negative))
            {
                _pageEvaluationElement.Result = EvaluationHandler.ResultTypes.Negative;
                return;
            }

            if ((_functionalEvaluationElement != null) && (_functionalEvaluationElement.Result == EvaluationHandler.ResultTypes.Negative))
            {
                _pageEvaluationElement.Result = EvaluationHandler.ResultTypes.Negative;
                return;
            }

            if ((_additionalTestsEvaluationElement != null) && (_additionalTestsEvaluationElement.Result == EvaluationHandler.ResultTypes.Negative))
            {
                _pageEvaluationElement.Result = EvaluationHandler.ResultTypes.Negative;
                return;
            }

            foreach (TextValueLimitDocumentElement textValueLimitElement in _valueLimitEvaluationDocumentElements)
            {
                if (textValueLimitElement.Result == EvaluationHandler.ResultTypes.Negative)
                {
                    _pageEvaluationElement.Result = EvaluationHandler.ResultTypes.Negative;
                    return;
                }
            }

            _pageEvaluationElement.Result = EvaluationHandler.ResultTypes.Positive;
        }

        /// <summary>
        /// Returns the empty string when the column does not exist, so optional columns cost no
        /// check at the call site; a DBNull value also gives the empty string through ToString.
        /// </summary>
        private string TryGetDataRowValue(string columnName)
        {
            if (_dataRow.DataView.Table.Columns.Contains(columnName))
            {
                return _dataRow[columnName].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Element order here is the order of content's children. Each section heading is hidden
        /// when its section turns out empty; Visibility.Hidden still keeps the heading's layout
        /// space.
        /// </summary>
        private void GenerateTable()
        {
            //Header:
            content.Children.Add(new TextDocumentElement(string.Format(App.LanguageResources.ReadString("PrintDocumentPreview", "Title", ""),TryGetDataRowValue("POM_Norma")), 18, FontWeights.Bold, false));
            
            // lInnerElement and rInnerElement are reused for every row, so each one only holds the
            // element most recently built.
            Control lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "OrderNumber", ""), _viewModel.XmlDictionaryViewModel.Dictionary.OrderNumber);
            Control rInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "ReasonOfMeasurement", ""), _viewModel.XmlDictionaryViewModel.Dictionary.ReasonOfTest) { IsReadOnly = true };

            content.Children.Add(new TableRowDocumentElement(lInnerElement, rInnerElement));

            lInnerElement = new ClientCustomerDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Client", ""), Client, App.LanguageResources.ReadString("PrintDocumentPreview", "Customer", ""), Customer);
            // The contractor is App.RegisteredFor in a rich-text element, not a value from the
            // row.
            rInnerElement = new TextRichValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Contractor", ""), App.RegisteredFor, true);

            content.Children.Add(new TableRowDocumentElement(lInnerElement, rInnerElement));

            lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Device", ""), TryGetDataRowValue("POM_OpisUrzadenia"));
            rInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Manufacturer", ""), TryGetDataRowValue("POM_ProducentUrzadenia"));
            
            content.Children.Add(new TableRowDocumentElement(lInnerElement, rInnerElement));

            lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Type", ""), TryGetDataRowValue("POM_TypUrzadenia"));
            rInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "ProtectionClass", ""), TryGetDataRowValue("POM_ProtectionClass"));
            
            content.Children.Add(new TableRowDocumentElement(lInnerElement, rInnerElement));

            lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "SerialNumber", ""), TryGetDataRowValue("POM_NrIdentUrzadenia"));
            rInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "ControlBy", ""), TryGetDataRowValue("POM_Norma"));
 
            content.Children.Add(new TableRowDocumentElement(lInnerElement, rInnerElement));

            lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Time", ""), TryGetDataRowValue("POM_CzasPomiaru"));
            // The handler reads _cycleDocumentElement and _nextDateDocumentElement, which are
            // created further down in this method.
            _measurementDateDocumentElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Date", ""), TryGetDataRowValue("POM_DataPomiaru"));
            _measurementDateDocumentElement.ValueChanged += (source, args) => { this.RecalculateNextControlDate(); };
            
            // Date goes on the left and time on the right, the reverse of the other rows.
            content.Children.Add(new TableRowDocumentElement(_measurementDateDocumentElement, lInnerElement));

            lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "ClientPerson", ""), TryGetDataRowValue("POM_NawaKlienta"));
            // Heading of the visual section; it is hidden below if no visual item is built.
            rInnerElement = new TextDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "VisualResults", ""), 12, FontWeights.Bold, true);

            content.Children.Add(lInnerElement);
            content.Children.Add(rInnerElement);

            //Visual evalutation:
            foreach(System.Data.DataColumn dataColumn in _dataRow.Row.Table.Columns)
            {
                // Matches any column whose name contains the prefix, not only names that start
                // with it. Columns with an empty or DBNull value get no element.
                if (dataColumn.ColumnName.Contains("POM_WO_") && (!string.IsNullOrEmpty(_dataRow[dataColumn.ColumnName].ToString())))
                {
                    EvaluationHandler.ResultTypes resultType;
                    // Only the exact text "True" counts as Positive; anything else, such as
                    // "False" or "1", is Negative.
                    if (_dataRow[dataColumn.ColumnName].ToString() == "True")
                    {
                        resultType  = EvaluationHandler.ResultTypes.Positive;
                    } else
                    {
                        resultType = EvaluationHandler.ResultTypes.Negative;
                    }
                    // The label is looked up in the N00 resource section under the column name
                    // itself.
                    TextButtonDocumentElement textButtonPageElement = new TextButtonDocumentElement(App.LanguageResources.ReadString("N00", dataColumn.ColumnName, ""), resultType);
                    textButtonPageElement.IsReadOnly = true;
                    // The items are read-only, so this handler runs only if a toggle happens some
                    // other way.
                    textButtonPageElement.TriggerEvaluationEventHandler += RefreshVisualResultsEvaluation;

                    _visualEvaluationDocumentElements.Add(textButtonPageElement);
                   
                    content.Children.Add(textButtonPageElement);
                }
            }
            if (_visualEvaluationDocumentElements.Count > 0)
            {
                // The summary is shown only when at least one visual item exists; its label uses
                // the N00 key POM_WO_INNE.
                _visualEvaluationElement = new EvaluationDocumentElement(App.LanguageResources.ReadString("N00", "POM_WO_INNE", ""));
                content.Children.Add(_visualEvaluationElement);
            } 
            else
            {
                rInnerElement.Visibility = Visibility.Hidden;
            }

            //Numeric tests:
            rInnerElement = new TextValueLimitDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Measurement", ""), App.LanguageResources.ReadString("PrintDocumentPreview", "MeasurementResult", ""), App.LanguageResources.ReadString("PrintDocumentPreview", "Limit", ""), App.LanguageResources.ReadString("PrintDocumentPreview", "Ok", "")) { BorderThicknessSetter = new Thickness(1)};
            content.Children.Add(rInnerElement);

            string gwColumn;
            string lString;
            string mwValue;
            string gwValue;
            ValueLimitNumericResult limitResult;
            TextValueLimitDocumentElement textValueLimitElement;

            foreach (System.Data.DataColumn dataColumn in _dataRow.Row.Table.Columns)
            {
                if (dataColumn.ColumnName.Contains("POM_MW_") && (!string.IsNullOrEmpty(_dataRow[dataColumn.ColumnName].ToString())))
                {
                    // The limit column is found by name: POM_MW_X pairs with POM_GW_X. A measured
                    // value with no such column is skipped, but an empty limit value is still
                    // passed on.
                    gwColumn = dataColumn.ColumnName.Replace("_MW_", "_GW_");
                    if (_dataRow.Row.Table.Columns.Contains(gwColumn))
                    {
                        lString = App.LanguageResources.ReadString("N00", dataColumn.ColumnName.ToString(), "");
                        mwValue = _dataRow[dataColumn.ColumnName].ToString();
                        gwValue = _dataRow[gwColumn].ToString();

                        limitResult = new ValueLimitNumericResult(mwValue, gwValue);

                        textValueLimitElement = new TextValueLimitDocumentElement(lString, limitResult);
                        textValueLimitElement.IsReadOnly = true;
                        // Limit rows have no section summary and feed the page verdict directly.
                        textValueLimitElement.TriggerEvaluationEventHandler += RefreshPageEvaluation;
                        _valueLimitEvaluationDocumentElements.Add(textValueLimitElement);
                          
                        content.Children.Add(textValueLimitElement);
                    }
                    
                }
            }
            if (_valueLimitEvaluationDocumentElements.Count <= 0)
            {
                rInnerElement.Visibility = Visibility.Hidden;
            }
                        
            //Functional tests:
            rInnerElement = new TextDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "FunctionalTests", ""), 12, FontWeights.Bold, true);
            content.Children.Add(rInnerElement);

            foreach (System.Data.DataColumn dataColumn in _dataRow.Row.Table.Columns)
            {
                // POM_TF_TUZWP and POM_TF_TFUP are left out here because they label and fill the
                // page verdict and the functional summary instead.
                if (dataColumn.ColumnName.Contains("POM_TF_") && (dataColumn.ColumnName != "POM_TF_TUZWP") &&
                    (dataColumn.ColumnName != "POM_TF_TFUP") && (!string.IsNullOrEmpty(_dataRow[dataColumn.ColumnName].ToString())))
                {
                    lString = App.LanguageResources.ReadString("N00", dataColumn.ColumnName.ToString(), "");
                    mwValue = _dataRow[dataColumn.ColumnName].ToString();

                    TextValueDocumentElement textValueElement = new TextValueDocumentElement(lString, mwValue);
                    textValueElement.IsReadOnly = true;
                    _functionalEvaluationDocumentElements.Add(textValueElement);
                    content.Children.Add(textValueElement);
                }
            }
            // Unlike the lookups above, this reads the column directly, so the row must contain
            // POM_TF_TFUP or the indexer throws.
            if (!string.IsNullOrEmpty(_dataRow["POM_TF_TFUP"].ToString()))
            {
                _functionalEvaluationElement = new EvaluationDocumentElement(App.LanguageResources.ReadString("N00", "POM_TF_TFUP", ""));
                // Same rule as the visual items: only "True" is Positive. The value rows above do
                // not affect this summary.
                if (_dataRow["POM_TF_TFUP"].ToString() == "True")
                {
                    _functionalEvaluationElement.Result = EvaluationHandler.ResultTypes.Positive;
                }
                else
                {
                    _functionalEvaluationElement.Result = EvaluationHandler.ResultTypes.Negative;
                }
                content.Children.Add(_functionalEvaluationElement);
            }
            else
            {
                // The functional heading is hidden when POM_TF_TFUP is empty, even if value rows
                // were added under it.
                rInnerElement.Visibility = Visibility.Hidden;
            }

            //Additional tests:
            rInnerElement = new TextDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "AdditionalTests", ""), 12, FontWeights.Bold, true);
            content.Children.Add(rInnerElement);

            // Starts Positive and turns Negative for good once any test fails; it is never set
            // back.
            EvaluationHandler.ResultTypes addEvaluationResult = EvaluationHandler.ResultTypes.Positive;          
            String addTests = TryGetDataRowValue("POM_AdditionalTests");

            if (!string.IsNullOrEmpty(addTests))
            {
                // Entries are split on the character with code 1, then each entry on code 2 into
                // description and result. For example, "A" code 2 "True", code 1, "B" code 2
                // "False" gives two items with B Negative, so the summary is Negative. An entry
                // without the code-2 separator is skipped, and parts after the second are ignored.
                String[] addTestsArray = addTests.Split(Convert.ToChar(1));
                foreach (string testString in addTestsArray)
                {
                    if (!string.IsNullOrEmpty(testString))
                    {
                        String[] testResultPair = testString.Split(Convert.ToChar(2));
                        if (testResultPair.Length > 1)
                        {
                            String testDescription = testResultPair[0];
                            String testResult = testResultPair[1];

                            TextButtonDocumentElement testElement;
                            // A substring test, so any result text that contains "False" is
                            // Negative.
                            if (testResult.Contains("False"))
                            {
                                addEvaluationResult = EvaluationHandler.ResultTypes.Negative;
                                testElement = new TextButtonDocumentElement(testDescription, EvaluationHandler.ResultTypes.Negative);
                            }
                            else
                            {
                                testElement = new TextButtonDocumentElement(testDescription, EvaluationHandler.ResultTypes.Positive);
                            }

                            // No trigger handler is attached here, so these results are fixed when
                            // the page is built.
                            testElement.IsReadOnly = true;
                            _additionalTestEvaluationDocumentElements.Add(testElement);
                            content.Children.Add(testElement);
                        }
                    }
                }
            }
            if (_additionalTestEvaluationDocumentElements.Count > 0)
            {
                // This summary gets an empty label and is not added to content; it only feeds
                // RefreshPageEvaluation.
                _additionalTestsEvaluationElement = new EvaluationDocumentElement(string.Empty);
                _additionalTestsEvaluationElement.Result = addEvaluationResult;
            }
            else
            {
                rInnerElement.Visibility = Visibility.Hidden;
            }

            // The page verdict's label comes from the N00 key POM_TF_TUZWP; its result is set by
            // the refresh at the end of this method.
            _pageEvaluationElement = new EvaluationDocumentElement(App.LanguageResources.ReadString("N00", "POM_TF_TUZWP", ""));


            content.Children.Add(_pageEvaluationElement);


            // The cycle always starts at "12", not at a value from the row;
            // RecalculateNextControlDate reads it as months.
            _cycleDocumentElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Cycle", ""), "12");

            _cycleDocumentElement.ValueChanged += (source, args) => { this.RecalculateNextControlDate(); };

            _nextDateDocumentElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "NextControl", ""), "");
            // Runs after all three date-related elements exist, which this method needs; it fills
            // the next date before the field is made read-only.
            RecalculateNextControlDate();
            _nextDateDocumentElement.IsReadOnly = true;


            content.Children.Add(new TableRowDocumentElement(_cycleDocumentElement, _nextDateDocumentElement));


            // Inspector and Meter are dereferenced, so both must be non-null.
            lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Inspector", ""), Inspector.InspectorName);
            rInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Priviliges", ""), Inspector.Priviliges);
            
            content.Children.Add(new TableRowDocumentElement(lInnerElement, rInnerElement));

            lInnerElement = new TextValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "UsedTester", ""), Meter.MeterName);

            content.Children.Add(lInnerElement);

            // A missing POM_Uwagi column gives an empty warnings box rather than an error.
            string warnings = TryGetDataRowValue("POM_Uwagi");
            lInnerElement = new TextRichValueDocumentElement(App.LanguageResources.ReadString("PrintDocumentPreview", "Warnings", ""), warnings, false);

            content.Children.Add(lInnerElement);

            // The initial verdicts, the visual summary's and then the page's, are computed last, once
            // every section they read has been built.
            RefreshVisualResultsEvaluation(this, EventArgs.Empty);

            // The demo label is shown only when App.IsDemo is set.
            if (App.IsDemo)
            {
                demoLabel.Visibility = Visibility.Visible;
            }
            else
            {
                demoLabel.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Needs _cycleDocumentElement, _nextDateDocumentElement and
        /// _measurementDateDocumentElement to exist. The date is parsed and written with the current
        /// culture, as it is stored. If the date does not parse,
        /// the stored value is restored and the next date stays as it was.
        /// </summary>
        private void RecalculateNextControlDate()
        {
            int cycle = 12;
            DateTime dateTimeResult = DateTime.Today;

            // A cycle that is empty or not an integer falls back to 12 and is written back; a
            // negative integer is accepted and moves the date backwards.
            if (!int.TryParse(_cycleDocumentElement.Value, out cycle))
            {
                cycle = 12;
                _cycleDocumentElement.Value = "12";
            }
            if (!DateTime.TryParse(_measurementDateDocumentElement.Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTimeResult))
            {
                // The stored value is read again through TryGetDataRowValue, so a row without the
                // date column gives an empty date.
                _measurementDateDocumentElement.Value = TryGetDataRowValue("POM_DataPomiaru");

            }
            else
            {
                // AddMonths clamps to the end of the month, so day 31 plus one month into a 30-day
                // month gives day 30. The result uses the current culture's short date pattern.
                _nextDateDocumentElement.Value = dateTimeResult.AddMonths(cycle).ToShortDateString();
            }

        }
        #endregion

    }
}
