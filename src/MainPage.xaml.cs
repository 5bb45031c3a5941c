#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

#endregion

namespace ScientificCalculator
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constant string declaration for various operantor and sign pressed
        // m_zeroArray used to remove leading zeroes from input keyed
        private const string m_sDecimalPoint = ".";
        private readonly char[] m_zeroArray = {'0'};
        private readonly char[] m_decimalArray = {'.'};

        private const string m_sAdditionOperator = "+";
        private const string m_sSubtractionOperator = "-";
        private const string m_sMultiplicationOperator = "x";
        private const string m_sDivisionOperator = "/";
        private const string m_sAssignmentOperator = "=";
        private const string m_sPowOperator = "^";
        private const string m_sRootOperator = "yroot";
        private const string m_sLeftShiftOperator = "<<";
        private const string m_sNull = "";
        private const string m_sZero = "0";

        // m_sOperatorPressed records the current operator entered
        // m_sPreviousOperator record the previous operator entered to be used for = operator
        private string m_sOperatorPressed = m_sNull;
        private string m_sPreviousOperator = m_sNull;
        private string m_sOperatorThree = m_sNull;

        // Member variables
        private bool m_bOperatorPressed;

        private bool m_bStart = true;

        private double m_dOperandOne;
        private double m_dOperandTwo;
        private double m_dOperandThree;
        private double m_dMemoryNumber;
        private double m_dAnswer;

        private bool m_bError;
        private bool m_bShiftPressed;
        private bool m_bSecondaryAlreadyUpdated;
        private bool m_bSingleOperandOperator;
        private bool m_bOpenBracketPressed;
        private int m_iOpenBracketNumber;
        private bool m_bCloseBracketPressed;
        private bool m_bPrecedence;

        /// <summary>
        /// listBracket and listBracketPrecedence are parallel stacks. They gain one entry each per
        /// open bracket and lose one each per close, so their length always equals
        /// m_iOpenBracketNumber. listBracket keeps the pending left operand and operator outside
        /// the bracket. listBracketPrecedence keeps the held-back additive operand and operator
        /// (m_dOperandThree and m_sOperatorThree).
        /// </summary>
        private readonly List<stBracket> listBracket = new List<stBracket>();
        private readonly List<stBracket> listBracketPrecedence = new List<stBracket>();

        #region Feature Constant Declaration
        private const string m_sButton = "Button";

        const string m_sSquare = "sqr";
        const string m_sCube = "cube";
        const string m_sCuberoot = "cuberoot";
        const string m_sSqrt = "sqrt";

        const string m_sAsin = "asin";
        const string m_sSin = "sin";
        const string m_sAcos = "acos";
        const string m_sCos = "cos";
        const string m_sAtan = "atan";
        const string m_sTan = "tan";

        const string m_sEpow = "epow";
        const string m_sLn = "ln";
        const string m_sTenpow = "tenpow";
        const string m_sLog = "log";

        const string m_sFrac = "frac";
        const string m_sInt = "int";

        const string m_sFact = "fact";
        #endregion Feature Constant Declaration

        #region User-Defined Feature Constant Declaration

        private const int ROMANNUM = 1;
        private const int HEXNUM = 2;
        private const int DECNUM = 3;
        private const int OCTNUM = 4;
        private const int BINNUM = 5;
        private int iCurrentBASE = DECNUM;

        private const int DEGREE = 1;
        private const int RADIAN = 2;
        private const int GRAD = 3;
        private int iCurrentDRG = DEGREE;

        #endregion User-Defined Feature Constant Declaration

        #region Private Methods

        /* Constructor for the calculator page */

        public MainPage()
        {
            InitializeComponent();
            // The digit buttons have no Click in XAML. Their handlers are attached here by finding
            // the names Button0 to Button9.
            InitializeButtonEventHandlers();
            InitializeDisplays();
            // Setting the invariant culture makes "." the decimal separator everywhere. Several
            // places rely on this when they search for m_sDecimalPoint or call ToString() without
            // a culture.
            InternationalizeKeypad();
            // Must run after InternationalizeKeypad, because stored values are parsed with the
            // thread culture.
            GetIsolatedStorageValues();
        }

        private void InitializeDisplays()
        {
            // Initialises the diplay string to zero
            PrimaryDisplayBox.Text = m_sZero;
            SecondaryDisplayBox.Text = m_sNull;

        }

        /* Sets the thread culture to the invariant culture so that numbers 
         * are parsed and displayed the same way in every region
         */

        private void InternationalizeKeypad()
        {
            // resets everything to the invariant culture
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /* Initialising member variable values */

        private void GetIsolatedStorageValues()
        {
            // Get memory value from isolated storage

            if (IsolatedStorageSettings.ApplicationSettings.Contains("Memory"))
            {
                // The stored memory value is boxed as a double. It is parsed back from its string
                // form, which is culture-safe because the caller has already set the invariant
                // culture.
                m_dMemoryNumber = double.Parse(IsolatedStorageSettings.ApplicationSettings["Memory"].ToString());

                if (m_dMemoryNumber != 0)
                {
                    MemoryDisplay.Text = "M";
                }
            }

            // Get degree value from isolated storage

            if (IsolatedStorageSettings.ApplicationSettings.Contains("Degree"))
            {
                // The angle mode is stored as 1 for DEGREE or 2 for RADIAN, matching the
                // constants. Other values leave the labels at their defaults.
                iCurrentDRG = int.Parse(IsolatedStorageSettings.ApplicationSettings["Degree"].ToString());
            }

            if (iCurrentDRG == DEGREE)
            {
                ButtonDEGRAD.Content = "DEG";
                DegreeOrRadianDisplay.Text = "DEG";
                DegreeOrRadianDisplay.TextAlignment = TextAlignment.Left;
            }
            else if (iCurrentDRG == RADIAN)
            {
                ButtonDEGRAD.Content = "RAD";
                DegreeOrRadianDisplay.Text = "RAD";
                DegreeOrRadianDisplay.TextAlignment = TextAlignment.Right;
            }
        }

        /* Initialising event handlers for the calculator buttons */
        private void InitializeButtonEventHandlers()
        {
            for (int iButtonIndex = 0; iButtonIndex <= 9; iButtonIndex++)
            {
                string sCurrentButtonName = m_sButton + iButtonIndex.ToString();
                var buttonCurrent = (Button)LayoutRoot.FindName(sCurrentButtonName);
                // The index is copied into a local declared inside the loop, so each lambda keeps
                // its own digit and not the final loop value.
                int iButtonDigit = iButtonIndex;

                buttonCurrent.Click += (sender, e) =>
                {
                    if (!m_bError)
                    {
                        // After ')' digits are ignored until an operator is pressed.
                        if (!m_bCloseBracketPressed)
                        {
                            // The key is taken as a continuation of the number only when no
                            // operator was just pressed and it is not the first key after '('.
                            // OpenBracketPressed() clears that flag as it is tested.
                            if (!m_bOperatorPressed && !OpenBracketPressed())
                            {
                                if (ShiftPressed())
                                {
                                    switch (iButtonDigit)
                                    {
                                        // Shift+2 enters pi and shift+3 enters e. Other shifted
                                        // digits only beep.
                                        case 2:
                                            PrimaryDisplayBox.Text = Math.PI.ToString();
                                            break;
                                        case 3:
                                            PrimaryDisplayBox.Text = Math.E.ToString();
                                            break;
                                        default:
                                            PlayBeep();
                                            break;
                                    }
                                        
                                }
                                else
                                {
                                    UpdatePrimaryDisplay(PrimaryDisplayBox.Text + iButtonDigit.ToString());
                                }
                            }
                            else
                            {
                                // After an operator, a typed digit starts a new number. After '=',
                                // the previous expression is also cleared from the secondary
                                // display.
                                if (!SingleOperandOperator())
                                {
                                    if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                                    {
                                        m_sOperatorPressed = m_sNull;
                                        UpdateSecondaryDisplay(m_sNull);
                                    }
                                }
                                else
                                {
                                    // After a unary function or percentage, a digit starts a new
                                    // calculation. The displays and pending operands are reset,
                                    // while brackets and memory stay.
                                    ResetDisplays();
                                    m_sOperatorPressed = m_sNull;
                                    m_dOperandOne = 0.0;
                                    m_dOperandTwo = 0.0;
                                    m_sPreviousOperator = m_sNull;
                                    m_bSecondaryAlreadyUpdated = false;
                                }


                                // This switch has no default case, so in this path a shifted digit
                                // other than 2 or 3 uses up the shift and leaves the display
                                // unchanged.
                                if (ShiftPressed())
                                {
                                    switch (iButtonDigit)
                                    {
                                        case 2:
                                            PrimaryDisplayBox.Text = Math.PI.ToString();
                                            break;
                                        case 3:
                                            PrimaryDisplayBox.Text = Math.E.ToString();
                                            break;

                                    }
                                        
                                }
                                else
                                {
                                    // Replaces the display instead of appending, because this
                                    // digit starts a new operand.
                                    UpdatePrimaryDisplay(iButtonDigit.ToString());
                                }
                            }

                            m_bOperatorPressed = false;
                        }
                    }
                };
            }
        }


        private void ResetVariables()
        {
            // Resetting member variables values 
            m_bOperatorPressed = false;
            m_sOperatorPressed = m_sNull;
            m_dOperandOne = 0;
            m_dOperandTwo = 0;
            m_sPreviousOperator = m_sNull;
            m_bError = false;
            m_bStart = true;
            m_dAnswer = 0;
            m_bShiftPressed = false;
            ShiftPressedDisplay.Text = ""; 		
            m_bSecondaryAlreadyUpdated = false;
            m_bSingleOperandOperator = false;
            m_sOperatorThree = m_sNull;
            m_dOperandThree = 0;
            m_bPrecedence = false;
            // Clearing whole stack of entered brackets with intermediate results
            for (int iCurrentCount = m_iOpenBracketNumber; iCurrentCount > 0; iCurrentCount--)
            {
                listBracket.RemoveAt(iCurrentCount - 1);
                listBracketPrecedence.RemoveAt(iCurrentCount - 1);
            }
            m_iOpenBracketNumber = 0;
            m_bOpenBracketPressed = false;
            m_bCloseBracketPressed = false;

        }

        private void ResetDisplays()
        {
            UpdatePrimaryDisplay(m_sNull);
            UpdateSecondaryDisplay(m_sNull);
        }


        private void UpdatePrimaryDisplay(string strValue)
        {
            double dValue = 0.0;

            // Allows 23 characters or less in calcultor display
            if (strValue.Length <= 23)
            {
                // An empty string counts as zero here, which is how delete and reset return the
                // display to "0". Text that fails to parse is dropped silently.
                if (string.IsNullOrEmpty(strValue) || double.TryParse(strValue, out dValue))
                {
                    // input string is a double
                    if (dValue == 0.0)
                    {
                        if (strValue.Contains(m_sDecimalPoint))
                        {
                            PrimaryDisplayBox.Text = strValue;
                        }
                        else
                        {
                            PrimaryDisplayBox.Text = m_sZero;
                        }
                    }
                    else
                    {
                        // Clears a displayed 0 before a non-zero value replaces it. This parse
                        // needs the current text to be numeric.
                        if (double.Parse(PrimaryDisplayBox.Text) == 0)
                        {
                            PrimaryDisplayBox.Text = m_sNull;
                        }

                        if (strValue.Contains(m_sDecimalPoint))
                        {
                            PrimaryDisplayBox.Text = strValue;
                        }
                        else
                        {
                            // Leading zeros are trimmed only from whole numbers. For example,
                            // "007" becomes "7", while "0.5" is kept as it is.
                            PrimaryDisplayBox.Text = strValue.TrimStart(m_zeroArray);
                        }
                    }
                }
                else
                {
                    // input string is not a double
                    return;
                }
            }
            else
            {
                PlayBeep();
            }
        }

        private void ClearSecondaryDisplay()
        {
            UpdateSecondaryDisplay(m_sNull);
        }

        private void UpdateSecondaryDisplay(string strValue)
        {
            if (!m_bError)
            {
                // update condition to show multiple bracket & their operand in secondary display
                if (SecondaryAlreadyUpdated() && !string.IsNullOrEmpty(strValue))
                {
                    // When the display already holds a composed expression, such as one built by a
                    // bracket or a unary function, only the last character of the new string is
                    // kept. This is the operator symbol just pressed. For example, "sqr(9)" plus
                    // "9+" gives "sqr(9)+", so the operand is not shown twice.
                    strValue = SecondaryDisplayBox.Text + strValue.Substring(strValue.Length - 1);
                }

                int iLen = strValue.Length;
                // Text over 36 characters is cut to its last 34 and prefixed with "<<", so the
                // shown text is exactly 36 characters. For example, a 40-character expression
                // shows "<<" plus characters 6 to 39.
                if (iLen > 36)
                {
                    SecondaryDisplayBox.Text = m_sLeftShiftOperator + strValue.Substring(iLen - 34);
                }
                else
                {
                    SecondaryDisplayBox.Text = strValue;
                }
            }
        }

        private void UpdateSecondaryDisplay_SingleOperand(string sOperand)
        {
            if (!m_bError)
            {
                // clears the secondary display if the assignment operatior was previously pressed
                if (m_sOperatorPressed.Equals(m_sAssignmentOperator) && !m_bSingleOperandOperator)
                {
                    ClearSecondaryDisplay();
                }
            
                // sets the display to previously displayed values (includes brackets & operands)
                if (SecondaryAlreadyUpdated())
                {
                    // The whole current secondary text becomes the argument. For example, after
                    // 2+3 = then sqr, "2+3" becomes "sqr(2+3)".
                    if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        UpdateSecondaryDisplay(sOperand + "(" + SecondaryDisplayBox.Text + ")");
                    }
                        // updates the operand in secondary display with whole opened bracket enclosed
                    else if (m_bCloseBracketPressed)
                    {
                        // After ')' the function name is placed in front of the matching '('
                        // group. For example, "2+(3+4)" becomes "2+sqr(3+4)".
                        int iClosedBracketPos = GetStartPositionToUpdateSecondaryDisplay();
                        if (m_bSingleOperandOperator)
                        {
                            // If a unary function was applied just before, the argument starts
                            // after the last pending operator symbol, and the new function wraps
                            // all of it.
                            iClosedBracketPos = SecondaryDisplayBox.Text.LastIndexOf(m_sOperatorPressed,
                                                                                     iClosedBracketPos) + 1;
                            UpdateSecondaryDisplay(SecondaryDisplayBox.Text.Substring(0, iClosedBracketPos) + sOperand + "("
                                                   + SecondaryDisplayBox.Text.Substring(iClosedBracketPos) + ")");
                        }
                        else
                        {
                            UpdateSecondaryDisplay(SecondaryDisplayBox.Text.Substring(0, iClosedBracketPos) + sOperand +
                                                   SecondaryDisplayBox.Text.Substring(iClosedBracketPos));
                        }
                    }
                    else
                    {
                        // Wraps everything after the last symbol of the pending operator. For
                        // example, "2+sqr(3)" becomes "2+cube(sqr(3))".
                        UpdateSecondaryDisplay(SecondaryDisplayBox.Text.Substring(0,
                                                                                  SecondaryDisplayBox.Text.LastIndexOf
                                                                                      (m_sOperatorPressed) + 1) +
                                               sOperand + "(" + SecondaryDisplayBox.Text.Substring(
                                                            SecondaryDisplayBox.Text.LastIndexOf(m_sOperatorPressed) +
                                                                1) + ")");
                    }
                }
                else
                {
                    // The first function on a plain number appends for example "sqr(9)" after the
                    // text already shown.
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + sOperand + "(" + PrimaryDisplayBox.Text + ")");
                }
                // Marks the secondary display as composed, so the next binary operator appends
                // only its own symbol.
                SetSecondaryAlreadyUpdatedFlag(true);
                // Marks the result as a finished operand, which the next operator takes as its
                // left operand.
                m_bSingleOperandOperator = true;
            }
            else
            {
                PlayBeep();
            }
        }

        #region Button Onclick Methods
        /* This method resets the member variables and primary display to default values */
        private void ButtonStart_Click(object sender, RoutedEventArgs e)
        {
            ResetDisplays();
            ResetVariables();
        }

        private void SetOperatorPressedFlag(bool bOperatorPressed)
        {
            m_bOperatorPressed = bOperatorPressed;
        }

        private void SetOpenBracketPressedFlag(bool bOpenBracketPressed) 
        {
            m_bOpenBracketPressed = bOpenBracketPressed;
        }

        private void SetSecondaryAlreadyUpdatedFlag(bool bSecondaryAlreadyUpdated)
        {
            m_bSecondaryAlreadyUpdated = bSecondaryAlreadyUpdated;
        }

        /// <summary>
        /// One-shot read. It returns whether shift was armed and disarms it at once, clearing the
        /// "Shift" label as well. Any button that calls this uses up the shift even if that button
        /// ignores it. Calling it twice in one handler returns false the second time.
        /// </summary>
        private bool ShiftPressed()
        {
            bool bCopyOfShiftPressed = m_bShiftPressed;
            m_bShiftPressed = false;
            ShiftPressedDisplay.Text = ""; 
            return bCopyOfShiftPressed;
        }

        /// <summary>
        /// One-shot read of the open-bracket flag. It is cleared on read, so it affects only the
        /// first key after '('.
        /// </summary>
        private bool OpenBracketPressed()
        {
            bool bCopyOfOpenBracketPressed = m_bOpenBracketPressed;
            m_bOpenBracketPressed = false;
            return bCopyOfOpenBracketPressed;
        }

        /// <summary>
        /// One-shot read of the close-bracket flag, cleared on read.
        /// </summary>
        private bool CloseBracketPressed()
        {
            bool bCopyOfCloseBracketPressed = m_bCloseBracketPressed;
            m_bCloseBracketPressed = false;
            return bCopyOfCloseBracketPressed;
        }
    
        /// <summary>
        /// One-shot read, cleared on read. UpdateSecondaryDisplay and
        /// UpdateSecondaryDisplay_SingleOperand call it, so every secondary-display update may
        /// consume it.
        /// </summary>
        private bool SecondaryAlreadyUpdated()
        {
            bool bCopyOfSecondaryAlreadyUpdated = m_bSecondaryAlreadyUpdated;
            m_bSecondaryAlreadyUpdated = false;
            return bCopyOfSecondaryAlreadyUpdated;
        }

        /// <summary>
        /// One-shot read, cleared on read. Code that must test the flag without clearing it reads
        /// m_bSingleOperandOperator directly.
        /// </summary>
        private bool SingleOperandOperator()
        {
            bool bCopyOfSingleOperandOperator = m_bSingleOperandOperator;
            m_bSingleOperandOperator = false;
            return bCopyOfSingleOperandOperator;
        }

        /* This method handles logic for addition using primary display for operand two
         * and member variable containing operator two, return values from computation
         */
        private void ButtonAddition_Click(object sender, RoutedEventArgs e)
        {          
            // UI Component Functionality
            if (!m_bError)
            {                
                // UI Component Functionality
                if (!m_bOperatorPressed || m_sOperatorPressed.Equals(m_sAssignmentOperator) || m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator) || m_bSingleOperandOperator)
                {
                    // The operator in force before this key is saved for '=' so that repeating '='
                    // can redo it.
                    string sPreviousOperator = m_sOperatorPressed;
                    double dOperand = double.Parse(PrimaryDisplayBox.Text);

                    // compute bracket operation when power or root operator is active
                    if (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                    {
                        // x^y and yroot each open a hidden bracket for their exponent. Before a
                        // lower-binding operator is applied, every pending power or root is closed
                        // from the innermost out. For example, 2^3^2 then + first closes 3^2=9 and
                        // then 2^9=512.
                        while (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                        {
                            // With a true argument CloseBracket writes nothing to the secondary
                            // display, and it returns the result through the primary display.
                            CloseBracket(true);
                        }

                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        double dIntermediateResultCopy = m_dOperandOne;
                        // dIntermediateResultCopy keeps the left operand from before this step. If
                        // no multiplication is pending, it becomes the held-back operand three.
                        m_dOperandOne = ComputeResult(true);

                        // additional condition to handle precedence for active multiplication or division operator
                        if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) ||
                            m_sOperatorPressed.Equals(m_sDivisionOperator))
                        {
                            // Finishes a pending additive term held behind multiplication or
                            // division. For example, 2+3x4 then + folds 3x4=12 into 2+12=14 before
                            // the new + is recorded.
                            if (m_bPrecedence && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                            {
                                m_sOperatorPressed = m_sOperatorThree;
                                m_dOperandTwo = m_dOperandOne;
                                m_dOperandOne = m_dOperandThree;
                                m_dOperandOne = ComputeResult(true);
                                m_bPrecedence = false;
                            }
                        }
                        else
                        {
                            m_dOperandThree = dIntermediateResultCopy;
                        }
                    }
                    else if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);

                        if (!m_bSingleOperandOperator)
                        {
                            if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                            {
                                UpdateSecondaryDisplay(m_sNull);
                            }
                        }
                    }
                    else if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) ||
                             m_sOperatorPressed.Equals(m_sDivisionOperator))
                    {
                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        m_dOperandOne = ComputeResult(true);

                        // additional condition to handle precedence for active multiplication or division operator
                        if (m_bPrecedence                            
                            && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                        {
                            m_sOperatorPressed = m_sOperatorThree;
                            m_dOperandTwo = m_dOperandOne;
                            m_dOperandOne = m_dOperandThree;
                            m_dOperandOne = ComputeResult(true);
                            m_bPrecedence = false;
                        }
                    }
                    else
                    {
                        // Chains of + and - run left to right, so the result so far is computed
                        // now. The left operand is also kept as operand three.
                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        m_dOperandThree = m_dOperandOne;
                        m_dOperandOne = ComputeResult(true);
                    }

                    // Operand two is cleared so that the value shown next is taken as the new
                    // right operand.
                    m_dOperandTwo = 0; // clearing operand two in the temporary circuit for UI's secondary display purposes
                    m_bOperatorPressed = true;
                    m_sPreviousOperator = sPreviousOperator;
                    m_sOperatorPressed = m_sAdditionOperator;
                    m_bSingleOperandOperator = false; // ensures falls back to using double operand functionality
                    m_bOpenBracketPressed = false; // ensures no other bracket is opened after pressing close bracket          
                    m_bCloseBracketPressed = false; // ensures no other bracket is pressed after pressing close bracket

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + dOperand.ToString(CultureInfo.CurrentCulture) + m_sAdditionOperator);
                }
                else
                {
                    // replaces the operator pressed just before
                    m_bOperatorPressed = true;

                    // If multiplication or division was pending behind a held-back + or -, that
                    // product is folded in before the operator is swapped, so no held term is
                    // lost.
                    if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) ||
                        m_sOperatorPressed.Equals(m_sDivisionOperator))
                    {
                        if (m_bPrecedence && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                        {
                            m_sOperatorPressed = m_sOperatorThree;
                            m_dOperandTwo = m_dOperandOne;
                            m_dOperandOne = m_dOperandThree;
                            m_dOperandOne = ComputeResult(true);
                            m_bPrecedence = false;
                        }
                    }

                    m_dOperandTwo = 0;
                    m_sOperatorPressed = m_sAdditionOperator;
                    m_bSingleOperandOperator = false;
                    m_bOpenBracketPressed = false;
                    m_bCloseBracketPressed = false;

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text.Remove(SecondaryDisplayBox.Text.Length - 1) + m_sAdditionOperator);
                }
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method handles the operation of multiplication using the second operand held in the primary
         * display and returns result of computation that will be then shown on the primary display */
        private void ButtonMultiplication_Click(object sender, RoutedEventArgs e)
        {
            // UI Component Functionality
            if (!m_bError)
            {
                // UI Component Functionality
                if (!m_bOperatorPressed || m_sOperatorPressed.Equals(m_sAssignmentOperator) || m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator) || m_bSingleOperandOperator)
                {
                    double dOperand = double.Parse(PrimaryDisplayBox.Text);

                    // compute bracket operation when power or root operator is active
                    if (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                    {
                        while (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                        {
                            CloseBracket(true);
                        }

                        // additional condition to handle precedence for active addition or subtraction operator
                        if (m_sOperatorPressed.Equals(m_sAdditionOperator) || m_sOperatorPressed.Equals(m_sSubtractionOperator))
                        {
                            // This is the same hold after pending powers are closed. The closed
                            // power's result is the start of the multiplicative term.
                            m_dOperandThree = m_dOperandOne;
                            m_bPrecedence = true;
                            m_sOperatorThree = m_sOperatorPressed;
                            m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                        }
                        else
                        {
                            m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                            m_dOperandOne = ComputeResult(true);
                        }
                    }
                    else if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                        if (!m_bSingleOperandOperator)
                        {                            
                            if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                            {
                                UpdateSecondaryDisplay(m_sNull);
                            }
                        }
                    }

                    // additional condition to handle precedence for active addition or subtraction operator
                    else if (m_sOperatorPressed.Equals(m_sAdditionOperator) ||
                             m_sOperatorPressed.Equals(m_sSubtractionOperator))
                    {
                        // Precedence is started when x or / follows + or -. The left operand and
                        // the additive operator are held in the "three" slots, and the value just
                        // entered starts a new multiplicative term. For example, 2+3 then x holds
                        // 2 and +, and operand one becomes 3.
                        m_dOperandThree = m_dOperandOne;
                        m_bPrecedence = true;
                        m_sOperatorThree = m_sOperatorPressed;
                        m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                    }
                    else
                    {
                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        m_dOperandOne = ComputeResult(true);
                    }

                    m_dOperandTwo = 0; // clearing operand two in the temporary circuit for UI's secondary display purposes
                    m_bOperatorPressed = true;
                    // Here the previous operator is read after the branches above, so any change
                    // they make to m_sOperatorPressed is carried into the value used by '='.
                    m_sPreviousOperator = m_sOperatorPressed;
                    m_sOperatorPressed = m_sMultiplicationOperator;
                    m_bSingleOperandOperator = false; // ensures falls back to using double operand functionality
                    m_bOpenBracketPressed = false; // ensures no other bracket is opened after pressing close bracket          
                    m_bCloseBracketPressed = false; // ensures no other bracket is pressed after pressing close bracket

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + dOperand.ToString(CultureInfo.CurrentCulture) + m_sMultiplicationOperator);
                }
                else
                {
                    // replaces the operator pressed just before and undoes a pending addition or subtraction
                    if (m_sOperatorPressed.Equals(m_sAdditionOperator) || m_sOperatorPressed.Equals(m_sSubtractionOperator))
                    {
                        // Switching from + or - to x or / undoes the additive step already
                        // applied. It computes the inverse operation with operand three as the
                        // right operand. The result becomes the start of the multiplicative term,
                        // and precedence is marked as active.
                        m_dOperandTwo = m_dOperandThree;
                        // The inverse of the held operator is used, so that subtracting or adding
                        // operand three restores the value the term had before.
                        if (m_sOperatorThree.Equals(m_sAdditionOperator))
                        {
                            m_sOperatorPressed = m_sSubtractionOperator;
                        }
                        else if (m_sOperatorThree.Equals(m_sSubtractionOperator))
                        {
                            m_sOperatorPressed = m_sAdditionOperator;
                        }
                        else if (m_sOperatorThree.Equals(m_sNull))
                        {
                            // With no held operator, the operator saved before this step is used
                            // for the undo.
                            m_sOperatorPressed = m_sPreviousOperator;
                        }
                        m_dOperandOne = ComputeResult(true);
                        m_bPrecedence = true;
                    }

                    m_dOperandTwo = 0;
                    m_sOperatorPressed = m_sMultiplicationOperator;
                    m_bSingleOperandOperator = false;
                    m_bOpenBracketPressed = false;
                    m_bCloseBracketPressed = false;

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text.Remove(SecondaryDisplayBox.Text.Length - 1) + m_sMultiplicationOperator);
                }
            }
            else
            {
                PlayBeep();
            }
        }

        /* Responsible for handling the operation of division using the 
         * second operand held in the primary display, after which it returns result of 
         * computation to be shown on the primary display */
        private void ButtonDivision_Click(object sender, RoutedEventArgs e)
        {
            // UI Component Functionality
            if (!m_bError)
            {
                // UI Component Functionality
                if (!m_bOperatorPressed || m_sOperatorPressed.Equals(m_sAssignmentOperator) || m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator) || m_bSingleOperandOperator)
                {
                    double dOperand = double.Parse(PrimaryDisplayBox.Text);

                    // compute bracket operation when power or root operator is active
                    if (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                    {
                        while (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                        {
                            CloseBracket(true);
                        }

                        // additional condition to handle precedence for active addition or subtraction operator
                        if (m_sOperatorPressed.Equals(m_sAdditionOperator) || m_sOperatorPressed.Equals(m_sSubtractionOperator))
                        {
                            m_dOperandThree = m_dOperandOne;
                            m_bPrecedence = true;
                            m_sOperatorThree = m_sOperatorPressed;
                            m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                        }
                        else
                        {
                            m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                            m_dOperandOne = ComputeResult(true);
                        }
                    }
                    else if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);

                        if (!m_bSingleOperandOperator)
                        {                            
                            if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                            {
                                UpdateSecondaryDisplay(m_sNull);
                            }
                        }
                    }

                    // additional condition to handle precedence for active addition or subtraction operator
                    else if (m_sOperatorPressed.Equals(m_sAdditionOperator) ||
                             m_sOperatorPressed.Equals(m_sSubtractionOperator))
                    {
                        m_dOperandThree = m_dOperandOne;
                        m_bPrecedence = true;
                        m_sOperatorThree = m_sOperatorPressed;
                        m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                    }
                    else
                    {
                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        m_dOperandOne = ComputeResult(true);
                    }

                    m_dOperandTwo = 0; // clearing operand two in the temporary circuit for UI's secondary display purposes
                    m_bOperatorPressed = true;
                    m_sPreviousOperator = m_sOperatorPressed;
                    m_sOperatorPressed = m_sDivisionOperator;
                    m_bSingleOperandOperator = false; // ensures falls back to using double operand functionality
                    m_bCloseBracketPressed = false; // ensures no other bracket is pressed after pressing close bracket
                    m_bOpenBracketPressed = false; // ensures no other bracket is opened after pressing close bracket          

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + dOperand.ToString(CultureInfo.CurrentCulture) + m_sDivisionOperator);
                }
                else
                {
                    // replaces the operator pressed just before and undoes a pending addition or subtraction
                    if (m_sOperatorPressed.Equals(m_sAdditionOperator) || m_sOperatorPressed.Equals(m_sSubtractionOperator))
                    {
                        m_dOperandTwo = m_dOperandThree;
                        if (m_sOperatorThree.Equals(m_sAdditionOperator))
                        {
                            m_sOperatorPressed = m_sSubtractionOperator;
                        }
                        else if (m_sOperatorThree.Equals(m_sSubtractionOperator))
                        {
                            m_sOperatorPressed = m_sAdditionOperator;
                        }
                        else if (m_sOperatorThree.Equals(m_sNull))
                        {
                            m_sOperatorPressed = m_sPreviousOperator;
                        }
                        m_dOperandOne = ComputeResult(true);
                        m_bPrecedence = true;
                    }

                    m_dOperandTwo = 0;
                    m_sOperatorPressed = m_sDivisionOperator;
                    m_bSingleOperandOperator = false;
                    m_bOpenBracketPressed = false;
                    m_bCloseBracketPressed = false;

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text.Remove(SecondaryDisplayBox.Text.Length - 1) + m_sDivisionOperator);
                }
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method handles the operation of subtraction using the second operand,
         * displayed in the primary display at the time the button is pressed.Result of 
         * operation is diplayed on the second (top) display*/
        private void ButtonSubtraction_Click(object sender, RoutedEventArgs e)
        {
            // UI Component Functionality
            if (!m_bError)
            {
                // UI Component Functionality
                if (!m_bOperatorPressed || m_sOperatorPressed.Equals(m_sAssignmentOperator) || m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator) || m_bSingleOperandOperator)
                {
                    string sPreviousOperator = m_sOperatorPressed;
                    double dOperand = double.Parse(PrimaryDisplayBox.Text);

                    // compute bracket operation when power or root operator is active
                    if (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                    {
                        while (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                        {
                            CloseBracket(true);
                        }

                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        double dIntermediateResultCopy = m_dOperandOne;
                        m_dOperandOne = ComputeResult(true);

                        // additional condition to handle precedence for active multiplication or division operator
                        if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) ||
                            m_sOperatorPressed.Equals(m_sDivisionOperator))
                        {
                            if (m_bPrecedence && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                            {
                                m_sOperatorPressed = m_sOperatorThree;
                                m_dOperandTwo = m_dOperandOne;
                                m_dOperandOne = m_dOperandThree;
                                m_dOperandOne = ComputeResult(true);
                                m_bPrecedence = false;
                            }
                        }
                        else
                        {
                            m_dOperandThree = dIntermediateResultCopy;
                        }
                    }
                    else if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                        if (!m_bSingleOperandOperator)
                        {
                            if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                            {
                                UpdateSecondaryDisplay(m_sNull);
                            }
                        }
                    }
                    else if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) ||
                             m_sOperatorPressed.Equals(m_sDivisionOperator))
                    {
                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        m_dOperandOne = ComputeResult(true);

                        // additional condition to handle precedence for active multiplication or division operator
                        if (m_bPrecedence && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                        {
                            m_sOperatorPressed = m_sOperatorThree;
                            m_dOperandTwo = m_dOperandOne;
                            m_dOperandOne = m_dOperandThree;
                            m_dOperandOne = ComputeResult(true);
                            m_bPrecedence = false;
                        }
                    }
                    else
                    {
                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                        m_dOperandThree = m_dOperandOne;
                        m_dOperandOne = ComputeResult(true);
                    }

                    m_dOperandTwo = 0; // clearing operand two in the temporary circuit for UI's secondary display purposes
                    m_bOperatorPressed = true;
                    m_sPreviousOperator = sPreviousOperator;
                    m_sOperatorPressed = m_sSubtractionOperator;
                    m_bSingleOperandOperator = false; // ensures falls back to using double operand functionality                
                    m_bOpenBracketPressed = false; // ensures no other bracket is opened after pressing close bracket          
                    m_bCloseBracketPressed = false; // ensures no other bracket is pressed after pressing close bracket                

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + dOperand.ToString(CultureInfo.CurrentCulture) + m_sSubtractionOperator);
                }
                else
                {
                    // replaces the operator pressed just before
                    if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) ||
                        m_sOperatorPressed.Equals(m_sDivisionOperator))
                    {
                        if (m_bPrecedence && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                        {
                            m_sOperatorPressed = m_sOperatorThree;
                            m_dOperandTwo = m_dOperandOne;
                            m_dOperandOne = m_dOperandThree;
                            m_dOperandOne = ComputeResult(true);
                            m_bPrecedence = false;
                        }
                    }

                    m_dOperandTwo = 0;
                    m_sOperatorPressed = m_sSubtractionOperator;
                    m_bSingleOperandOperator = false;
                    m_bOpenBracketPressed = false;
                    m_bCloseBracketPressed = false;

                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text.Remove(SecondaryDisplayBox.Text.Length - 1) + m_sSubtractionOperator);
                }
            }
            else
            {
                PlayBeep();
            }
        }
        #endregion Button Onclick Methods

        #region Unary Computations

        /* This method handles the operation of calculate square and cube of number and displays
         * it to the secondary diplay */
        private void ButtonXsq_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                if (ShiftPressed())
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sCube);
                    // Shift gives the cube. For example, 3 gives 27 and 2 gives 8.
                    double dCubeValue = ComputePower(double.Parse(PrimaryDisplayBox.Text), 3.0);
                    string sCubeValue = dCubeValue.ToString(CultureInfo.CurrentCulture);
                    UpdatePrimaryDisplay(sCubeValue);
                }
                else
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sSquare);
                    string sSqValue = ComputePower(double.Parse(PrimaryDisplayBox.Text), 2.0).ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sSqValue);
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method handles the operation of calculate square root and cube root of number and displays
         * it to secondary diplay */
        private void ButtonSqrt_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                m_bOperatorPressed = true;                
                m_bOpenBracketPressed = false; // ensures no other bracket is opened after pressing close bracket

                if (ShiftPressed())
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sCuberoot);
                    // Shift gives the cube root as x^(1/3). For example, 27 gives 3. For negative
                    // input Math.Pow returns NaN.
                    double dCubeRootValue = ComputeRoot(3.0, double.Parse(PrimaryDisplayBox.Text));
                    string sCubeRootValue = dCubeRootValue.ToString(CultureInfo.CurrentCulture);
                    UpdatePrimaryDisplay(sCubeRootValue);
                }
                else
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sSqrt);
                    // A negative input gives NaN. "NaN" fails UpdatePrimaryDisplay's parse, so the
                    // display keeps its old value.
                    string sSqrtValue = ComputeRoot(2.0, double.Parse(PrimaryDisplayBox.Text)).ToString();
                    UpdatePrimaryDisplay(sSqrtValue);
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method handles the operation of calculate sine, cosine, or tangent of number and displays
         * it to secondary diplay */
        private void ButtonSin_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                if (ShiftPressed())
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sAsin);

                    // switches for degree and radian settings
                    if (iCurrentDRG == DEGREE)
                    {
                        // Asin returns radians in [-pi/2, pi/2], and 180/pi converts them to
                        // degrees. For example, 0.5 gives 30. Input outside [-1, 1] gives NaN.
                        double dInvSinDegValue = Math.Asin(double.Parse(PrimaryDisplayBox.Text))*(180/Math.PI);
                        string sInvSinDegValue = dInvSinDegValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sInvSinDegValue);
                    }
                    else if (iCurrentDRG == RADIAN)
                    {
                        double dInvSinRadValue = Math.Asin(double.Parse(PrimaryDisplayBox.Text));
                        string sInvSinRadValue = dInvSinRadValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sInvSinRadValue);
                    }
                }
                else
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sSin);

                    // swithces for degree and radian setting
                    if (iCurrentDRG == DEGREE)
                    {
                        // In degree mode the input is multiplied by pi/180 before Sin. For
                        // example, 30 gives 0.5, within the usual floating-point error.
                        double dSinDegValue = Math.Sin(double.Parse(PrimaryDisplayBox.Text)*(Math.PI/180));
                        string sSinDegValue = dSinDegValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sSinDegValue);
                    }
                    else if (iCurrentDRG == RADIAN)
                    {
                        string sSinRadValue = Math.Sin(double.Parse(PrimaryDisplayBox.Text)).ToString();
                        UpdatePrimaryDisplay(sSinRadValue);
                    }
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }
        }
        private void ButtonCos_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                if (ShiftPressed())
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sAcos);

                    // switches for degree and radian settings
                    if (iCurrentDRG == DEGREE)
                    {
                        // Acos gives radians in [0, pi], which are converted to degrees. For
                        // example, 0.5 gives 60.
                        double dInvCosDegValue = Math.Acos(double.Parse(PrimaryDisplayBox.Text))*(180/Math.PI);
                        string sInvCosDegValue = dInvCosDegValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sInvCosDegValue);                        
                    }
                    else if (iCurrentDRG == RADIAN)
                    {
                        double dInvCosRadValue = Math.Acos(double.Parse(PrimaryDisplayBox.Text));
                        string sInvCosRadValue = dInvCosRadValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sInvCosRadValue);
                    }
                }
                else
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sCos);

                    // switches for degree and radian settings
                    if (iCurrentDRG == DEGREE)
                    {
                        double dCosDegValue = Math.Cos(double.Parse(PrimaryDisplayBox.Text)*(Math.PI/180));
                        string sCosDegValue = dCosDegValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sCosDegValue);
                    }
                    else if (iCurrentDRG == RADIAN)
                    {
                        string sCosRadValue = Math.Cos(double.Parse(PrimaryDisplayBox.Text)).ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sCosRadValue);
                    }
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }
        }

        private void ButtonTan_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                if (ShiftPressed())
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sAtan);

                    // switches for degree and radian settings
                    if (iCurrentDRG == DEGREE)
                    {
                        // Atan accepts any input and gives radians in (-pi/2, pi/2). For example,
                        // 1 gives 45 degrees.
                        double dInvTanDegValue = Math.Atan(double.Parse(PrimaryDisplayBox.Text))*(180/Math.PI);
                        string sInvTanDegValue = dInvTanDegValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sInvTanDegValue);
                    }
                    else if (iCurrentDRG == RADIAN)
                    {
                        double dInvTanRadValue = Math.Atan(double.Parse(PrimaryDisplayBox.Text));
                        string sInvTanRadValue = dInvTanRadValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sInvTanRadValue);
                    }
                }
                else
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sTan);

                    // switches for degree and radian settings
                    if (iCurrentDRG == DEGREE)
                    {
                        // Tan of 90 degrees gives a very large finite number and not Infinity,
                        // because pi/2 is not exact in double.
                        double dTanDegValue = Math.Tan(double.Parse(PrimaryDisplayBox.Text)*(Math.PI/180));
                        string sTanDegValue = dTanDegValue.ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sTanDegValue);
                    }
                    else if (iCurrentDRG == RADIAN)
                    {
                        string sTanRadValue = Math.Tan(double.Parse(PrimaryDisplayBox.Text)).ToString(CultureInfo.CurrentCulture);
                        UpdatePrimaryDisplay(sTanRadValue);
                    }
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method handles the operation of calculate natural log and e to the power x and displays
         * it to secondary diplay */
        private void ButtonLn_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                if (ShiftPressed())
                {// computation for e to the power of x
                    UpdateSecondaryDisplay_SingleOperand(m_sEpow);
                    // Shift gives e^x. For example, 1 gives about 2.718.
                    double dPowerValue = ComputePower(Math.E, double.Parse(PrimaryDisplayBox.Text));
                    string sPowerValue = dPowerValue.ToString(CultureInfo.CurrentCulture);
                    UpdatePrimaryDisplay(sPowerValue);
                }
                else
                {// computation for natural log
                    UpdateSecondaryDisplay_SingleOperand(m_sLn);
                    // Math.Log gives -Infinity for 0 and NaN for negative input.
                    string sLnValue = Math.Log(double.Parse(PrimaryDisplayBox.Text)).ToString(CultureInfo.CurrentCulture);
                    UpdatePrimaryDisplay(sLnValue);
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method handles the operation of calculate common log and 10 to the power x and displays
         * it to secondary diplay */
        private void ButtonLog_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                if (ShiftPressed())
                {// computation for 10 to power x
                    UpdateSecondaryDisplay_SingleOperand(m_sTenpow);
                    // Shift gives 10^x. For example, 3 gives 1000.
                    double dPowerValue = ComputePower(10.0, double.Parse(PrimaryDisplayBox.Text));
                    string sPowerValue = dPowerValue.ToString(CultureInfo.CurrentCulture);
                    UpdatePrimaryDisplay(sPowerValue);
                }
                else
                {// computation for 10 common logarithm
                    UpdateSecondaryDisplay_SingleOperand(m_sLog);
                    string sLogValue = Math.Log10(double.Parse(PrimaryDisplayBox.Text)).ToString(CultureInfo.CurrentCulture);
                    UpdatePrimaryDisplay(sLogValue);                    
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }           
        }

        /* This method handles the operation of get integer and fraction part of x and displays
         * it to secondary diplay */
        private void ButtonInteger_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                if (ShiftPressed())
                {// gets and displays only decimal part of x
                    UpdateSecondaryDisplay_SingleOperand(m_sFrac);

                    if (PrimaryDisplayBox.Text.Contains(m_sDecimalPoint))
                    {
                        // The fraction is taken by slicing the text and the sign is dropped. For
                        // example, "-3.75" gives "0.75".
                        string sDecimalPart = "0." + PrimaryDisplayBox.Text.Substring(PrimaryDisplayBox.Text.IndexOf(m_sDecimalPoint) + 1);
                        UpdatePrimaryDisplay(sDecimalPart);
                    }
                    else
                    {
                        UpdatePrimaryDisplay(m_sZero);
                    }
                }
                else
                {// gets and displays only integer part of x
                    UpdateSecondaryDisplay_SingleOperand(m_sInt);

                    if (PrimaryDisplayBox.Text.Contains(m_sDecimalPoint))
                    {
                        // The integer part is the text before the point, so numbers truncate
                        // toward zero. For example, "-3.75" gives "-3". A display without a point
                        // is left unchanged.
                        string sIntegerPart = PrimaryDisplayBox.Text.Substring(0, PrimaryDisplayBox.Text.IndexOf(m_sDecimalPoint));
                        UpdatePrimaryDisplay(sIntegerPart);
                    }
                }

                SetSecondaryAlreadyUpdatedFlag(true);
            }
            else
            {
                PlayBeep();
            }
        }
        #endregion Unary Computations

        #region Statistical Computations

        /* This method computes the factorial of a number
         * and displays result to secondary diplay */
        private void ButtonMAdd_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // UI Component Functionality
                SetOperatorPressedFlag(true);
                SetOpenBracketPressedFlag(false);

                double dNum = double.Parse(PrimaryDisplayBox.Text);
                double dFact = Factorial(dNum);
                // Factorial returns 0 only for negative or non-integer input, so 0 marks invalid
                // input. A valid n always gives at least 1.
                if (dFact == 0.0)
                {
                    PlayBeep();
                }
                else
                {
                    UpdateSecondaryDisplay_SingleOperand(m_sFact);
                    // Bypasses UpdatePrimaryDisplay, so large results such as 170! show in full
                    // exponent form with no length limit.
                    PrimaryDisplayBox.Text = dFact.ToString(CultureInfo.CurrentCulture);
                }

                // Marks the result as a finished operand, so the next digit starts a new
                // calculation.
                m_bSingleOperandOperator = true;
            }
            else
            {
                PlayBeep();
            }
        }
        #endregion Statistical Computations

        private void ButtonPercentage_Click(object sender, RoutedEventArgs e) 
        {
            if (!m_bError)
            {
                if (ShiftPressed())
                {
                    if (m_sOperatorPressed.Equals(m_sAssignmentOperator) && !m_bSingleOperandOperator)
                    {
                        UpdateSecondaryDisplay(m_sNull);
                    }
                    m_bOpenBracketPressed = false;
                    // Shift makes this key a reciprocal. A display of 0 gives Infinity, and
                    // "Infinity" fails to parse on the next key that reads the display.
                    PrimaryDisplayBox.Text = (1 / double.Parse(PrimaryDisplayBox.Text)).ToString();
                    m_bSingleOperandOperator = true;
                    m_bOperatorPressed = true;
                }
                else
                {
                    // A percentage needs a pending binary operator, because it is taken of the
                    // left operand.
                    if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        PlayBeep();
                    }
                    else
                    {
                        // After ')' the bracket text is already in the secondary display, so only
                        // "%" is appended.
                        if (m_bCloseBracketPressed)
                        {
                            UpdateSecondaryDisplay(SecondaryDisplayBox.Text + "%");
                        }
                        else 
                        {
                            UpdateSecondaryDisplay(SecondaryDisplayBox.Text + PrimaryDisplayBox.Text + "%");    
                        }

                        // The percentage is taken of the pending left operand. For example, 200 +
                        // 15% shows 30, and = then gives 230.
                        PrimaryDisplayBox.Text = (m_dOperandOne*(double.Parse(PrimaryDisplayBox.Text)/100)).ToString();
                        m_bSecondaryAlreadyUpdated = true;
                        m_bSingleOperandOperator = true;
                    }
                }
            }
            else
            {
                PlayBeep();
            }
        }

        #region Memory Buttons
        /* Memory Add Button (Shift subtracts from m_dMemoryNumber) */
        private void ButtonMS_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // Store logic
                if (ShiftPressed())
                {
                    m_dMemoryNumber -= double.Parse(PrimaryDisplayBox.Text);    // Minus from result in memory 
                    MemoryDisplay.Text = "M-";
                    // The memory is saved on every change, so it persists between sessions.
                    IsolatedStorageSettings.ApplicationSettings["Memory"] = m_dMemoryNumber;
                    IsolatedStorageSettings.ApplicationSettings.Save();
                }
                else
                {
                    m_dMemoryNumber += double.Parse(PrimaryDisplayBox.Text);    // Add to result in memory
                    MemoryDisplay.Text = "M+";
                    IsolatedStorageSettings.ApplicationSettings["Memory"] = m_dMemoryNumber;
                    IsolatedStorageSettings.ApplicationSettings.Save();
                }
            }
            else
            {
                PlayBeep();
            }
        }

        /* Memory Store Button (Shift clears the memory) */
        private void ButtonMR_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                // Store and clear logic
                if (ShiftPressed())
                {
                    // Shift clears the memory. Zero is stored, and at startup a stored 0 shows no
                    // "M".
                    m_dMemoryNumber = 0;
                    MemoryDisplay.Text = "";
                    IsolatedStorageSettings.ApplicationSettings["Memory"] = m_dMemoryNumber;
                    IsolatedStorageSettings.ApplicationSettings.Save();
                }
                else
                {
                    m_dMemoryNumber = double.Parse(PrimaryDisplayBox.Text); // Store number in memory
                    MemoryDisplay.Text = "M";
                    IsolatedStorageSettings.ApplicationSettings["Memory"] = m_dMemoryNumber;
                    IsolatedStorageSettings.ApplicationSettings.Save();
                }
            }
            else
            {
                PlayBeep();
            }
        }
        /* PrimaryDisplay shows memory content */
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                PrimaryDisplayBox.Text = m_dMemoryNumber.ToString();    // Display number from memory
            }
            else
            {
                PlayBeep();
            }
        }
        #endregion Memory Buttons

        /* Helper method that returns the start position(to insert a new operand) in the second display
         * when updating totally surrounded operands */
        private int GetStartPositionToUpdateSecondaryDisplay()
        {
            int iClosedBracketPos = 0;
            char[] cBrackets = {'(', ')'};
            int iCurrentBracketCount = 0;
            bool bResumeScan = false;

            // The loop counter is iCurrentBracketCount, not the string index. Each pass records
            // one more ')' to be matched before the string index is moved back to the previous
            // bracket.
            for (int iCurrentStringPos = SecondaryDisplayBox.Text.Length; iCurrentStringPos > 0; iCurrentBracketCount++)
            {
                // LastIndexOf('(') equals LastIndexOfAny('(' or ')') only when the closest bracket
                // at or before this point is an opening one. This is the test for having reached
                // an unmatched '('.
                if (SecondaryDisplayBox.Text.LastIndexOf('(', iCurrentStringPos - 1) ==
                    SecondaryDisplayBox.Text.LastIndexOfAny(cBrackets, iCurrentStringPos - 1))
                {
                    iClosedBracketPos = iCurrentStringPos;
                    // A ')' whose '(' is not shown, such as one cut off by the 36-character
                    // limit, is matched with the start of the text.
                    while (iCurrentBracketCount > 0 && iClosedBracketPos > 0)
                    {
                        if (SecondaryDisplayBox.Text.LastIndexOf('(', iClosedBracketPos - 1) ==
                            SecondaryDisplayBox.Text.LastIndexOfAny(cBrackets, iClosedBracketPos - 1))
                        {
                            // Steps back to the previous '(' and uses up one pending ')' for each
                            // step.
                            iClosedBracketPos = SecondaryDisplayBox.Text.LastIndexOf('(', iClosedBracketPos - 1);
                            bResumeScan = false;
                            iCurrentBracketCount--;
                        }
                        else
                        {
                            // A ')' sits between the matched '(' and this one, so it starts a
                            // nested group. The outer scan resumes from that ')' and keeps the
                            // bracket count already gathered.
                            iCurrentStringPos =
                            SecondaryDisplayBox.Text.LastIndexOfAny(cBrackets, iClosedBracketPos - 1);
                            bResumeScan = true;
                            break;
                        }
                    }
                    if (bResumeScan)
                    {
                        continue;
                    }
                    break;
                }
                // With no '(' found, this moves to the previous bracket of either kind.
                // LastIndexOfAny returns -1 when none is left, which ends the loop.
                iCurrentStringPos = SecondaryDisplayBox.Text.LastIndexOfAny(cBrackets, iCurrentStringPos - 1);
            }
            return Math.Max(iClosedBracketPos, 0);
        }

        /* This method handles the operation between two numbers and returns the result
         * of the operation. Calls the ComputePower method if operator is "^". 
         * If the computation throws, the error flag is set and the exception's
         * message is shown on the primary display */
        private double ComputeResult(bool bIntermediate)
        {
            // Internal variable declaration
            double dResult = 0.0;
                        
            try
            {
                // Arithmetic computation logic
                if (m_sOperatorPressed.Equals(m_sAdditionOperator))
                {
                    dResult = m_dOperandOne + m_dOperandTwo; //Addition
                }
                else if (m_sOperatorPressed.Equals(m_sSubtractionOperator))
                {
                    dResult = m_dOperandOne - m_dOperandTwo; //Subtraction
                }
                else if (m_sOperatorPressed.Equals(m_sMultiplicationOperator))
                {
                    dResult = m_dOperandOne * m_dOperandTwo; //Multiplication
                }
                else if (m_sOperatorPressed.Equals(m_sDivisionOperator))
                {
                    dResult = m_dOperandOne / m_dOperandTwo; //Division
                }
                else if (m_sOperatorPressed.Equals(m_sPowOperator))
                {
                    dResult = ComputePower(m_dOperandOne, m_dOperandTwo); //Power
                }
                else if (m_sOperatorPressed.Equals(m_sRootOperator))
                {
                    // The root operator stores the radicand as operand one and the root degree as
                    // operand two. For example, 27 yroot 3 gives 27^(1/3)=3.
                    dResult = ComputeRoot(m_dOperandTwo, m_dOperandOne); //YRoot
                }
                else 
                { 
                    // With no operator pending, the value in the primary display is returned
                    // unchanged. The result is also never written back, because it is already
                    // shown.
                    bIntermediate = true;
                    dResult = double.Parse(PrimaryDisplayBox.Text);
                }

                // Intermediate results stay in variables. Only a final result is written to the
                // primary display.
                if (!bIntermediate)
                {
                    PrimaryDisplayBox.Text = dResult.ToString(CultureInfo.CurrentCulture);                    
                }
            }
            catch (Exception exception)
            {
                m_bError = true;

                // Logic for handling any exceptions while computing results
                PrimaryDisplayBox.Text = exception.Message;
            }

            return dResult;
        }

        /* Method accepts a base and a power, returns the result of the base^x 
         * computation using a standard Math function */
        private double ComputePower(double dBase, double dPower)
        {
            return Math.Pow(dBase, dPower);
        }

        /* Method accepts a root and a base, returns the result of the baseyroot 
         * computation with respect to base^x */
        private double ComputeRoot(double dRoot, double dBase)
        {
            return ComputePower(dBase, (1.0/dRoot));
        }

        /* This method computes factorial of a specific number for statistical computations */
        private double Factorial(double n)
        {
            // if number is infinity, return n as result
            if (double.IsInfinity(n))
            {
                // Infinity is returned unchanged and is treated as a valid result.
                return n;
            }

            double nfloor = Math.Floor(n);
            if ((n < 0.0) || (n != nfloor))
            {
                PlayBeep();
                return 0.0;
            }
            double factValue = 1.0;
            // Multiplies 2 through n. For example, 5 gives 2x3x4x5=120, and 0 and 1 give 1. Above
            // 170 the product overflows to Infinity, which ends the loop.
            for (double i = 2.0; i < (nfloor + 1.0) && !double.IsInfinity(factValue); i++)
            {
                factValue *= i;
            }
            return factValue;
        }

        /* This method computes combination for statistical computations */
        private double Combination(double n, double r)
        {
            double rfloor = Math.Floor(r);
            double nfloor = Math.Floor(n);

            // Both arguments must be whole numbers with n at least 1 and r from 0 to n. Otherwise
            // the result is 0 with a beep.
            if ((n < 1.0) || (r < 0.0) || (r > n) || (r != rfloor) || (n != nfloor))
            {
                PlayBeep();
                return 0.0;
            }

            // n!/(r!(n-r)!). For example, n=5 and r=2 gives 120/(2x6)=10.
            return Factorial(n)/(Factorial(r)*Factorial(n - r));
        }

        /* This method computes permutation for statistical computations */
        private double Permutation(double n, double r)
        {
            double rfloor = Math.Floor(r);
            double nfloor = Math.Floor(n);

            if ((n < 1.0) || (r < 0.0) || (r > n) || (r != rfloor) || (n != nfloor))
            {
                PlayBeep();
                return 0.0;
            }

            // n!/(n-r)!. For example, n=5 and r=2 gives 120/6=20.
            return Factorial(n)/Factorial(n - r);
        }

        /* Called when buttons are pressed and operation
         * is invalid */
        private void PlayBeep()
        {
            // A tenth of a second of an 880 Hz tone, as 16-bit mono samples
            const int iSampleRate = 22050;
            byte[] beepBuffer = new byte[iSampleRate / 10 * 2];
            for (int iSample = 0; iSample < beepBuffer.Length / 2; iSample++)
            {
                short sSample = (short)(short.MaxValue / 2 * Math.Sin(2 * Math.PI * 880 * iSample / iSampleRate));
                beepBuffer[2 * iSample] = (byte)sSample;
                beepBuffer[2 * iSample + 1] = (byte)(sSample >> 8);
            }
            FrameworkDispatcher.Update();
            new SoundEffect(beepBuffer, iSampleRate, AudioChannels.Mono).Play();
        }

        /* This method successfully simulates a proper arithmetic circuit for a general 
         * two-operand computation. The resulting computation is displayed on the primary display*/
        private void ButtonCompute_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                string sOperand = PrimaryDisplayBox.Text;
                bool bRepeatedAssignment = false;

                // compute bracket operation when power or root operator is active
                if (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                {
                    while (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                    {
                        CloseBracket(true);
                    }

                    m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                }
                else
                {
                    // A repeated '=' reuses the previous operator with the displayed result as the
                    // left operand. Operand two keeps its last value, so 5+2 = = gives 7 and then
                    // 9.
                    if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        m_sOperatorPressed = m_sPreviousOperator;
                        m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                        bRepeatedAssignment = true;
                    }
                    else
                    {
                        m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                    }
                }

                // perform computation when multiplication or division operator with active precedence flag
                if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) || m_sOperatorPressed.Equals(m_sDivisionOperator))
                {
                    // At '=' any held additive term is folded in first. For example, 2+3x4
                    // computes 3x4=12 as operand two, and then 2+12 is computed and shown.
                    if (m_bPrecedence && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                    {
                        m_dOperandTwo = ComputeResult(true);
                        m_sOperatorPressed = m_sOperatorThree;
                        m_dOperandOne = m_dOperandThree;
                        m_sOperatorThree = m_sNull;
                        m_dOperandThree = 0;
                        m_bPrecedence = false;
                    }
                }
                
                // perform and display computation
                m_dAnswer = ComputeResult(false);

                // update UI functionality
                m_bOperatorPressed = true;
                // The last typed operand is appended only for a plain binary finish. It is not
                // appended after a repeated '=', a unary function, or a display already composed
                // by a bracket or function.
                if (!m_sOperatorPressed.Equals(m_sNull) && !bRepeatedAssignment && !m_bSingleOperandOperator && !m_bSecondaryAlreadyUpdated)
                {
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + sOperand);
                }
                else if (!SingleOperandOperator() && !m_bSecondaryAlreadyUpdated)
                {
                    ClearSecondaryDisplay();    
                }

                // clear all variables and flags to default values
                m_bOpenBracketPressed = false;
                m_bCloseBracketPressed = false;
                m_sOperatorThree = m_sNull;
                m_dOperandThree = 0;
                m_bPrecedence = false;
                m_bSingleOperandOperator = false;
                // Saved so that the next '=' can repeat the operation.
                m_sPreviousOperator = m_sOperatorPressed;
                m_sOperatorPressed = m_sAssignmentOperator; 

                // clear stack of brackets when assigning
                for (int iCurrentCount = m_iOpenBracketNumber; iCurrentCount > 0; iCurrentCount--)
                {
                    listBracket.RemoveAt(iCurrentCount - 1);
                    listBracketPrecedence.RemoveAt(iCurrentCount - 1);
                }
                m_iOpenBracketNumber = 0;
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method displays the answer stored from the last computation done to the primary display
         * when the "Ans" button is pressed*/
        private void ButtonAnswer_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                if (m_sOperatorPressed.Equals(m_sAssignmentOperator) || m_bCloseBracketPressed)
                {
                    UpdateSecondaryDisplay(m_sNull); // reset secondary display	
                }
                PrimaryDisplayBox.Text = m_dAnswer.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method alters the behaviour of the existing publicly-accessible methods to provide
         * different functionality */
        private void ButtonShift_Click(object sender, RoutedEventArgs e)
        {
            if (!ShiftPressed())
            {
                m_bShiftPressed = true;
                ShiftPressedDisplay.Text = "Shift";
            }
        }

        private void ButtonYpowx_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                m_bOpenBracketPressed = false;  // ensures no other bracket is opened after pressing close bracket
                m_bOperatorPressed = true;

                // The hidden bracket is opened before the operands are set. It saves the outer
                // operator and operand one, and then clears the operator, so the test below always
                // finds it empty.
                OpenBracket(true);

                // The base is taken as the left operand. If another operator is pending, it is
                // applied first, so 2+3 x^y computes 2+3=5 and uses 5 as the base.
                if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                {
                    m_dOperandOne = double.Parse(PrimaryDisplayBox.Text);
                    if (!m_bSingleOperandOperator)
                    {
                        if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                        {
                            UpdateSecondaryDisplay(m_sNull);
                        }
                    }
                }
                else
                {
                    m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                    m_dOperandOne = ComputeResult(true);
                }

                m_dOperandTwo = 0; // clearing operand two in the temporary circuit for UI's secondary display purposes
                m_sPreviousOperator = m_sOperatorPressed;
                // Shift gives y-th root. The displayed number is the radicand, and the next number
                // entered is the root degree.
                if (ShiftPressed())
                {
                    m_sOperatorPressed = m_sRootOperator;
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + PrimaryDisplayBox.Text + m_sRootOperator);
                }
                else
                {
                    // set flag such that operator pow is active
                    m_sOperatorPressed = m_sPowOperator;
                    // UI's secondary display functionality 
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + PrimaryDisplayBox.Text + m_sPowOperator);
                }
                m_bSingleOperandOperator = false; // ensures falls back to using double operand functionality
                m_bCloseBracketPressed = false; // ensures no other bracket is pressed after pressing close bracket
            }
            else
            {
                PlayBeep();
            }
        }

        private void ButtonDecimal_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError && !m_bCloseBracketPressed)
            {
                // A decimal point is added to the number being typed only if it has none yet.
                if (!m_bOperatorPressed && !OpenBracketPressed())
                {
                    if (!PrimaryDisplayBox.Text.Contains(m_sDecimalPoint))
                    {
                        PrimaryDisplayBox.Text = PrimaryDisplayBox.Text + m_sDecimalPoint;
                    }
                    else
                    {
                        PlayBeep();
                    }
                }
                else 
                {
                    if (SingleOperandOperator())
                    {
                        ResetDisplays();
                        m_sOperatorPressed = m_sNull;
                        m_dOperandOne = 0.0;
                        m_dOperandTwo = 0.0;
                        m_sPreviousOperator = m_sNull;
                        m_bSecondaryAlreadyUpdated = false;
                    }
                    else if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                    {
                        m_sOperatorPressed = m_sNull;
                        UpdateSecondaryDisplay(m_sNull);
                    }

                    // After an operator the new operand starts as "0.".
                    PrimaryDisplayBox.Text = m_sZero + m_sDecimalPoint;
                }

                m_bOperatorPressed = false;
            }
        }

        private void ButtonSign_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError && !m_bCloseBracketPressed)
            {
                if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                {
                    UpdateSecondaryDisplay(m_sNull);
                }
                // Sign change works on the parsed value, so "0." becomes "0" and "-0" is shown for
                // zero. The result also skips the 23-character limit.
                PrimaryDisplayBox.Text = (double.Parse(PrimaryDisplayBox.Text)*(-1)).ToString();
            }
            else
            {
                PlayBeep();
            }
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                string strValue = PrimaryDisplayBox.Text;
                if (!string.IsNullOrEmpty(strValue))
                {
                    // Removes the last character. A single digit falls back to "0" through
                    // UpdatePrimaryDisplay's empty-string handling.
                    strValue = strValue.Remove(strValue.Length - 1, 1);
                    UpdatePrimaryDisplay(strValue);
                    if (strValue.Equals(m_sNull))
                    {
                        m_bStart = true;
                    }
                }

                if (m_sOperatorPressed.Equals(m_sAssignmentOperator) || m_bCloseBracketPressed)
                {
                    UpdateSecondaryDisplay(m_sNull); // reset secondary display					
                }
            }
            else
            {
                PlayBeep();
            }
        }

        private void ButtonOpenBracket_Click(object sender, RoutedEventArgs e)
        {
            OpenBracket(false);
        }

        private void ButtonCloseBracket_Click(object sender, RoutedEventArgs e)
        {
            // A ')' closes a bracket that the user opened, so the hidden brackets of the powers
            // and roots pending inside it are closed first, as '=' does. The exponent is shown
            // before, as the primary display then holds the power's result.
            if (!m_bError && (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator)))
            {
                if (!m_bSecondaryAlreadyUpdated)
                {
                    UpdateSecondaryDisplay(SecondaryDisplayBox.Text + PrimaryDisplayBox.Text);
                    m_bSecondaryAlreadyUpdated = true;
                }
                while (m_sOperatorPressed.Equals(m_sPowOperator) || m_sOperatorPressed.Equals(m_sRootOperator))
                {
                    CloseBracket(true);
                }
            }
            CloseBracket(false);
        }

        /* This method handles the logic of when the brackets are opened */
        private void OpenBracket(bool bNotFromButton)
        {
            // bNotFromButton is true when x^y or yroot opens a hidden bracket for its exponent.
            // That bracket skips the "(" in the secondary display, leaves the primary display
            // alone, and is allowed right after a unary function or ')'.
            if (!m_bError)
            {
                // disable opening bracket once single operand operator like x sqaure or cube is pressed
                if (!m_bSingleOperandOperator || bNotFromButton)
                {
                    // disable opening another bracket after pressing close bracket, except the
                    // hidden one of a power raised on the bracket's value
                    if (!m_bCloseBracketPressed || bNotFromButton)
                    {
                        // The count is raised before both stacks are pushed. Every push here must
                        // stay paired with the decrement and removal in CloseBracket.
                        m_iOpenBracketNumber++;
                        // Before any operator, or just after '=', the bracket stores an empty
                        // operator. When the bracket closes, ComputeResult takes its else branch
                        // and the bracket value passes through unchanged.
                        if (m_sOperatorPressed.Equals(m_sNull) || m_sOperatorPressed.Equals(m_sAssignmentOperator))
                        {
                            if (m_sOperatorPressed.Equals(m_sAssignmentOperator))
                            {
                                UpdateSecondaryDisplay(m_sNull);
                            }

                            // record intermediate result for bracket expression on the stack
                            stBracket stackBracket = new stBracket(0, m_sNull);
                            listBracket.Add(stackBracket);

                            // record intermediate result for precedence of addition and multiplication operators
                            stBracket stackBracketPrecedence = new stBracket(m_dOperandThree, m_sOperatorThree);
                            listBracketPrecedence.Add(stackBracketPrecedence);
                        }
                        else
                        {
                            // record intermediate result for bracket expression on the stack
                            stBracket stackBracket = new stBracket(m_dOperandOne, m_sOperatorPressed);
                            listBracket.Add(stackBracket);

                            // record intermediate result for precedence of addition and multiplication operators
                            stBracket stackBracketPrecedence = new stBracket(m_dOperandThree, m_sOperatorThree);
                            listBracketPrecedence.Add(stackBracketPrecedence);

                            // UI's functionality for displays to clear on brackets open
                            if (!bNotFromButton)
                            {
                                // Only a visible '(' after an operator resets the primary display
                                // to 0. A hidden power bracket keeps the base showing.
                                UpdatePrimaryDisplay(m_sZero);
                            }
                        }

                        // Each bracket starts with no held-back additive term. The outer one is
                        // saved on listBracketPrecedence and restored on close.
                        m_sOperatorThree = m_sNull;
                        m_dOperandThree = 0;
                        m_bPrecedence = false;

                        m_dOperandTwo = 0;
                        m_sOperatorPressed = m_sNull;
                        m_bOperatorPressed = false;
                        m_bOpenBracketPressed = true; // ensures no close bracket is pressed after pressing open bracket
                        
                        if (!bNotFromButton)
                        {
                            m_bSingleOperandOperator = false; // ensures falls back to using double operand functionality

                            // UI's secondary display for showing open brackets pressed
                            UpdateSecondaryDisplay(SecondaryDisplayBox.Text + "(");
                        }
                    }
                    else
                    {
                        PlayBeep();
                    }
                }
                else
                {
                    PlayBeep();
                }
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method handles the logic of when the brackets are closed */
        private void CloseBracket(bool bNotFromButton)
        {
            if (!m_bError)
            {
                // disable closing of bracket if no bracket is open, or if an operator
                // is pressed that is not a single operand operator
                if (m_iOpenBracketNumber != 0 && (!m_bOperatorPressed || m_bSingleOperandOperator))
                {
                    string sOperand = PrimaryDisplayBox.Text;

                    // intermediate result within the open and close bracket is computed                      
                    m_dOperandTwo = double.Parse(PrimaryDisplayBox.Text);
                    // This evaluates the expression inside the bracket. The result is kept in a
                    // local because operand one is overwritten from the stack below.
                    double dIntermediateResultCopy = ComputeResult(true);

                    // additional condition to handle precedence for active multiplication or division operator
                    if (m_sOperatorPressed.Equals(m_sMultiplicationOperator) ||
                        m_sOperatorPressed.Equals(m_sDivisionOperator))
                    {
                        // Inside the bracket an additive term may still be held back behind a
                        // multiplication or division. For example, in (2+3x4) the 2 and + are
                        // held, so 3x4=12 is computed first and then 2+12=14.
                        if (m_bPrecedence && (m_sOperatorThree.Equals(m_sAdditionOperator) || m_sOperatorThree.Equals(m_sSubtractionOperator)))
                        {
                            m_sOperatorPressed = m_sOperatorThree;
                            m_dOperandTwo = dIntermediateResultCopy;
                            m_dOperandOne = m_dOperandThree;
                            // The false argument makes ComputeResult write the combined result to
                            // the primary display. UpdatePrimaryDisplay below writes the same
                            // value again.
                            dIntermediateResultCopy = ComputeResult(false);
                            m_sOperatorThree = m_sNull;
                            m_dOperandThree = 0;
                            m_bPrecedence = false;
                        }
                    }

                    // return open bracket with the outermost bracket's variables, after which
                    // the result of the whole bracketed expression is computed and stored in the operand
                    // one
                    stBracket stackBracket = listBracket.ElementAt(m_iOpenBracketNumber - 1);
                    m_sOperatorPressed = stackBracket.Operator;
                    m_dOperandOne = stackBracket.Operand;
                    listBracket.Remove(stackBracket);

                    // return open bracket with the outermost bracket's variables for addition and
                    // multiplication operator precedence
                    stBracket stackBracketPrecedence = listBracketPrecedence.ElementAt(m_iOpenBracketNumber - 1);
                    m_sOperatorThree = stackBracketPrecedence.Operator;
                    m_dOperandThree = stackBracketPrecedence.Operand;
                    // A held-back additive operator restored from outside the bracket turns
                    // precedence back on. A following x or / then binds tighter than it.
                    if (!m_sOperatorThree.Equals(m_sNull))
                    {
                        m_bPrecedence = true;
                    }
                    listBracketPrecedence.Remove(stackBracketPrecedence);

                    m_bOperatorPressed = false;
                    m_dOperandTwo = 0;
                    m_bSingleOperandOperator = false; // ensures falls back to using double operand functionality
                    m_iOpenBracketNumber--;
                    m_bOpenBracketPressed = false; // ensures no open bracket is pressed after pressing close bracket
                    // Setting this flag blocks digit and decimal entry, the sign key and another
                    // '(' until an operator is pressed. Only the bracket value can be used next.
                    m_bCloseBracketPressed = true; // ensures pressing open bracket sets open bracket flag to false

                    // UI's secondary display functionality 
                    if (!bNotFromButton)
                    {
                        UpdateSecondaryDisplay(SecondaryDisplayBox.Text + sOperand + ")");
                        m_bSecondaryAlreadyUpdated = true;
                    }

                    // sets the outermost result after computation has been done
                    UpdatePrimaryDisplay(dIntermediateResultCopy.ToString(CultureInfo.CurrentCulture));
                }
                else
                {
                    PlayBeep();
                }
            }
            else
            {
                PlayBeep();
            }
        }

        /* This method helps to change the calculators DRG mode*/
        private void ButtonDEGRAD_Click(object sender, RoutedEventArgs e)
        {
            if (!m_bError)
            {
                if (iCurrentDRG == DEGREE)
                {
                    iCurrentDRG = RADIAN;
                    ButtonDEGRAD.Content = "RAD";
                    DegreeOrRadianDisplay.Text = "RAD";
                    DegreeOrRadianDisplay.TextAlignment = TextAlignment.Right;
                    IsolatedStorageSettings.ApplicationSettings["Degree"] = RADIAN;
                    IsolatedStorageSettings.ApplicationSettings.Save();
                }
                else if (iCurrentDRG == RADIAN)
                {
                    iCurrentDRG = DEGREE;
                    ButtonDEGRAD.Content = "DEG";
                    DegreeOrRadianDisplay.Text = "DEG";
                    DegreeOrRadianDisplay.TextAlignment = TextAlignment.Left;
                    IsolatedStorageSettings.ApplicationSettings["Degree"] = DEGREE;
                    IsolatedStorageSettings.ApplicationSettings.Save(); 					
                }
            }
            else
            {
                PlayBeep();
            }
        }
        #endregion Private Methods

        /* Holds the operand and operator recorded on the stack when a bracket is opened */
        private class stBracket
        {
            /// <summary>
            /// Holds one saved operand and operator. It serves both the bracket stack and the
            /// held-back precedence stack.
            /// </summary>
            public stBracket(double dOperand, string sOperator)
            {
                Operand = dOperand;
                Operator = sOperator;
            }

            public double Operand { get; set; }

            public string Operator { get; set; }
        }
    }
}
