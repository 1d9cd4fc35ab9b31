/*
 * Turns a formula string into a flat list of FormulaArray records, one per token, each holding the
 * token's type, its offset, its nesting depth and the function and parameter it belongs to. Run
 * resets the state and calls Parse. Parse splits the input outside double quotes, joins apostrophe
 * groups, wraps tokens made only of operator characters in quote tokens, and rebuilds Formula from
 * the result. It then hands the tokens to FillStructure, which classifies each one through
 * IdentifySegment and tracks nesting with per-level arrays. IdentifySegment uses the local
 * variable list from SetLocalVariableArray and the tables loaded in the constructor, and
 * GetTableList reads the finished records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace JalviNor
{
    /// <summary>
    /// All parse state lives in instance fields, so an instance holds only the result of its latest
    /// Run, which clears and rebuilds it.
    /// </summary>
    public class ParseFormula
    {
        public ParseFormula()
        {
            // -1 means no record is selected; Run resets it to the same value.
            CurrentArrayIndex = -1;
            // Deve essere fatto all'avvio del programma
            bool t1 = tableFixedCostModelToken.FillArray();
            // Both lookup tables are filled here, before any Run, because IdentifySegment and
            // FillStructure query them for every token.
            bool t2 = tableFixedCostModelParameter.FillArray();
        }

        #region Variabili Globali
        //
        // Funzioni standard di Excel
        private readonly TableFixedCostModelToken tableFixedCostModelToken = new TableFixedCostModelToken();

        //
        // Parametri mancanti ma utilizzati nelle funzioni di Excel
        private readonly TableFixedCostModelTokenParameter tableFixedCostModelParameter = new TableFixedCostModelTokenParameter();
        // Il modello parsato completamente
        private readonly List<FormulaArray> myFormulaArray = new List<FormulaArray>();

        //
        // L'array dei token
        private List<string> parse = new List<string>();

        //
        // L'array delle variabili locali
        private List<string> localVariableArray = new List<string>();

        //
        // Il modello matematico originale
        private string masterFormula = string.Empty;
        /// <summary>
        /// Starts equal to the input and is replaced in Parse by the tokens joined without
        /// whitespace; the SegmentStart offsets of the records index into this string, not into the
        /// input.
        /// </summary>
        private string newFormula = string.Empty;
        #endregion

        #region Proprietà
        public int CurrentArrayIndex { get; set; }

        public string Formula
        {
            get
            {
                return newFormula;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller holding it sees it cleared and refilled
        /// by the next Run.
        /// </summary>
        public List<FormulaArray> MyFormulaArray { get { return myFormulaArray; } }
        #endregion

        #region Metodi Interni
        /// <summary>
        /// Stores the caller's list by reference, so later changes to it affect classification; set
        /// it before Run, since local variables are matched only while FillStructure runs.
        /// </summary>
        public void SetLocalVariableArray(List<string> listArray)
        {
            localVariableArray = listArray;
        }

        public bool FindFunction(int position, out int start, out int end)
        {
            start = 0;
            end = 0;
            return true;
        }

        public bool FindParameter(int position, out int start, out int end)
        {
            start = 0;
            end = 0;
            return true;
        }

        public bool DeleteFunction(int position)
        {
            return true;
        }

        public bool DeleteParameter(int position)
        {
            return true;
        }

        public bool InsertFunction(string function, int position)
        {
            return true;
        }
        #endregion

        #region Metodi Esterni
        //
        // Metodo principale
        public void Run(string formula)
        {
            //
            // Prepariamo il campo per il plotter sulla destra
            masterFormula = formula;

            //
            // Questo campo verrà modificato durante l'editing
            newFormula = formula;

            // Azzeriamo l'indice del puntatore alla formula attuale
            CurrentArrayIndex = -1;

            // Cancello il model
            myFormulaArray.Clear();
            // For null or empty input the model stays empty and Formula returns the input as
            // given.
            if (string.IsNullOrEmpty(formula))
                return;

            // Eseguiamo il parsing della formula
            Parse();
        }

        /// <summary>
        /// Questa funzione restituisce tutto il contenuto tra le parentesi graffe, che indirizza tutti i nomi delle tabelle
        /// </summary>
        /// <returns></returns>
        public List<string> GetTableList()
        {
            List<string> tableArray = new List<string>();
            // A record keeps the ParameterName of the record before it until a separator or a
            // function token changes it, so every token of a parameter named Tabelle is returned,
            // in formula order.
            foreach (FormulaArray fa in myFormulaArray)
            {
                FormulaArray dummy = fa;
                string segment = dummy.Segment;
                // The match ignores case; the list comes back empty when no record has that
                // parameter name.
                if (string.Compare(dummy.ParameterName, "Tabelle", StringComparison.OrdinalIgnoreCase) == 0)
                    tableArray.Add(segment);
            }

            return tableArray;
        }
        #endregion

        #region Metodi Privati
        // 
        // Prepariamo le strutture ed il parsing vero e proprio
        private void Parse()
        {
            //
            // Divido la stringa formula in tanti segmenti per poi analizzarli
            List<string> matchArray = new List<string>();
            // Collects the tokens after apostrophe grouping; it is emptied later and reused as the
            // output of the wrapping pass.
            List<string> formulaArray1 = new List<string>();
            // The pattern yields either a double-quoted run or a run of characters that are
            // neither whitespace nor a double quote, so whitespace outside double quotes is
            // dropped: SUM(A; B) gives the tokens SUM(A; and B).
            foreach (Match match in new Regex(@"("".*?""|[^\s""]+)").Matches(masterFormula))
                matchArray.Add(match.Value);

            //
            // gruppi di due virgolette vanno raggruppati
            string tempSegment = string.Empty;
            bool segFoundDouble = false;
            bool segFoundSingle = false;
            // A token that is a lone apostrophe, straight or typographic, opens a group and the
            // next lone one closes it; tokens in between are glued on without spaces, so ' my tab
            // ' becomes 'mytab'.
            foreach (string segment in matchArray)
            {
                if (string.CompareOrdinal(segment, "\"") == 0)
                {
                    if (!segFoundDouble)
                    {
                        segFoundDouble = true;
                        tempSegment = segment;
                    }
                    else
                    {
                        segFoundDouble = false;
                        tempSegment += segment;
                        formulaArray1.Add(tempSegment);
                        tempSegment = string.Empty;
                    }
                }
                else if ((string.CompareOrdinal(segment, "'") == 0) || (string.CompareOrdinal(segment, "’") == 0))
                {
                    if (!segFoundSingle)
                    {
                        segFoundSingle = true;
                        tempSegment = segment;
                    }
                    else
                    {
                        segFoundSingle = false;
                        tempSegment += segment;
                        formulaArray1.Add(tempSegment);
                        tempSegment = string.Empty;
                    }
                }
                else
                    switch (segFoundDouble || segFoundSingle)
                    {
                        // Inside an open group the token is only appended to tempSegment; if no
                        // closing apostrophe follows, that group never reaches formulaArray1.
                        case true:
                            tempSegment += segment;
                            break;
                        default:
                            formulaArray1.Add(segment);
                            break;
                    }
            }

            //
            // Pulizia dell'array da caratteri da eliminare
            List<string> parseArray = new List<string>(formulaArray1);
            // Emptied so the wrapping pass below can rebuild it from parseArray.
            formulaArray1.Clear();
            tempSegment = string.Empty;


            //
            // Le virgolette singole sono le stesse delle doppie virgolette
            for (var index = 0; index < parseArray.Count; index++)
            {
                // Turns typographic apostrophes into double quotes, so a group written as ’mytab’
                // becomes "mytab"; straight apostrophes are left as they are.
                string segment = parseArray[index].Replace("’", "\"");
                parseArray[index] = segment;
            }

            //
            // Elimino le parentesi graffe
            for (int index = parseArray.Count - 1; index >= 0; index--)
            {
                // Walks backwards so RemoveAt does not shift the entries still to be checked; only
                // tokens that are exactly { are removed.
                if (string.CompareOrdinal(parseArray[index], "{") == 0)
                    parseArray.RemoveAt(index);
            }

            //
            // Elimino gli spazi sia all'inizio che alla fine delle singole stringhe
            char[] notAllowedChars = "+-*/^()<>,; ".ToCharArray();
            foreach (string segment in parseArray)
            {
                formulaArray1.Add(segment);
                if (string.CompareOrdinal(segment, "{") == 0)
                {
                    formulaArray1.Add("\"");
                    continue;
                }

                // Tokens with none of these characters, such as SUM or 12, are copied unchanged.
                if (segment.IndexOfAny(notAllowedChars) < 0)
                    continue;

                // Tokens that mix these characters with others, like SUM(A;, are also left
                // unchanged; only tokens made entirely of them go on to be wrapped.
                bool onlyNotAllowedChars = true;
                for (int index = 0; index < segment.Length; index++)
                {
                    if (Convert.ToString(segment[index]).IndexOfAny(notAllowedChars) >= 0)
                        continue;

                    onlyNotAllowedChars = false;
                    break;
                }

                if (!onlyNotAllowedChars)
                    continue;

                int count = formulaArray1.Count;
                // The token was just added last, so inserting at count - 1 puts a quote before it
                // and Add puts one after: + becomes quote, +, quote, and IdentifySegment later
                // reads each lone quote as a parameter separator.
                formulaArray1.Insert(count - 1, "\"");
                formulaArray1.Add("\"");
            }

            //
            // Ricostruisco la formula senza spazi
            newFormula = string.Empty;
            // Tokens are joined with nothing between them, so the offsets FillStructure builds by
            // summing lengths match positions in Formula.
            foreach (string segment in formulaArray1)
                newFormula += segment;

            //
            // Preparo la struttura da seguire
            parse = new List<string>(formulaArray1);
            // FillStructure reads its tokens from the parse field, so that field must be assigned
            // first.
            FillStructure();
        }

        //
        // Compiliamo la struttura del modello matematico da analizzare
        private void FillStructure()
        {
            myFormulaArray.Clear();
            // Each per-level array has ten slots, indexed by function depth or by parenthesis
            // count.
            int iReset = 10;
            // Abbiamo fatto il parse e adesso va riempita la struttura
            var formulaSegmentStart = new int[iReset];

            // 
            // Di volta in volta
            int[] parameterArrayIndex = new int[iReset];

            // 
            // Di volta in volta
            int[] parameterArray = new int[iReset];
            int functionIndex = 0;

            // 
            // Attuale funzione o parametro di funzione
            int formulaIndex = 0;
            formulaSegmentStart[0] = 0;
            // Level 0 has no enclosing function; -1 marks that and becomes the Parent of top-level
            // records.
            parameterArrayIndex[0] = -1;
            parameterArray[0] = 0;

            // 
            // Flag che viene settato quando vale il ; all'interno delle funzioni di Excel
            bool parameterDivider = false;
            int[] maxParameterNumber = new int[iReset];
            // Counts open parentheses. maxParameterNumber[parentheses] is 0 for a parenthesis
            // opened right after a function record and 1 for any other, which decides at the
            // closing parenthesis whether the depth drops.
            int parentheses = 0;


            //
            // Scorre tutti i segmenti
            foreach (string segment in parse)
            {
                string functionName = string.Empty;

                //
                // Controlliamo il nome della funzione se non siamo al livello 0
                if (functionIndex > 0)
                    functionName = MyFormulaArray[parameterArrayIndex[functionIndex]].Segment;

                int segmentLength = segment.Length;
                string currentFunctionName = string.Empty;
                string currentFunctionWhole = string.Empty;
                int currentParameterCount = 0;
                int currentParameterNumber = parameterArray[functionIndex];
                string currentParameterName = string.Empty;
                // The defaults for this record come from the function that opened the current
                // depth.
                int currentParent = parameterArrayIndex[functionIndex];
                int count = MyFormulaArray.Count;
                if (count > 0)
                {
                    if (parameterArrayIndex[functionIndex] >= 0)
                    {
                        currentFunctionName = MyFormulaArray[parameterArrayIndex[functionIndex]].FunctionName;
                        currentFunctionWhole = MyFormulaArray[parameterArrayIndex[functionIndex]].FunctionWhole;
                        currentParameterCount = MyFormulaArray[parameterArrayIndex[functionIndex]].ParameterCount;
                    }

                    // Without a separator, the parameter name is carried over from the previous
                    // record.
                    currentParameterName = MyFormulaArray[count - 1].ParameterName;
                }

                // The flag set by the previous token makes this token the start of the next
                // parameter: with parameterArray[1] at 1 it becomes 2, and the name comes from
                // FindParameter(function, 2).
                if (parameterDivider)
                {
                    // 
                    // Se il flag diventa true, indica che abbiamo il primo parametro
                    parameterDivider = false;
                    currentParameterNumber += 1;
                    currentParameterName = tableFixedCostModelParameter.FindParameter(currentFunctionName, currentParameterNumber);
                    parameterArray[functionIndex] = currentParameterNumber;
                }

                int segmentType = IdentifySegment(segment, functionName);

                //
                // È una funzione
                if (segmentType == 1)
                {
                    // A function opens a new depth. Its slot points at count, the index this
                    // record gets when it is added below, and the parameter counter of that depth
                    // restarts at 0.
                    functionIndex += 1;
                    formulaSegmentStart[functionIndex] = count;
                    parameterArrayIndex[functionIndex] = count;
                    parameterArray[functionIndex] = 0;
                    currentFunctionName = segment;
                    // These calls take no segment; they run after IdentifySegment has looked this
                    // segment up in the token table.
                    currentFunctionWhole = tableFixedCostModelToken.GetTokenFull();
                    currentParameterCount = tableFixedCostModelToken.GetNumberParameters();
                    currentParameterName = string.Empty;
                    // The parent is the function enclosing this one, or -1 at top level.
                    currentParent = parameterArrayIndex[functionIndex - 1];
                }
                else
                {
                    switch (segmentType)
                    {
                        //
                        // Parentesi di apertura
                        case 8:
                            {
                                parentheses += 1;
                                // The count check keeps a leading parenthesis from reading index
                                // -1.
                                if (count > 0)
                                {
                                    // È un parametro
                                    if (MyFormulaArray[count - 1].SegmentType == 1)
                                    {
                                        // A parenthesis right after a function record opens its
                                        // argument list, so the next token becomes parameter 1 of
                                        // that function.
                                        maxParameterNumber[parentheses] = 0;
                                        currentParameterNumber = MyFormulaArray[parameterArrayIndex[functionIndex]].ParameterNumber;
                                        parameterDivider = true;
                                    }
                                    else
                                    {
                                        // Any other parenthesis only groups and keeps the current
                                        // parameter number.
                                        maxParameterNumber[parentheses] = 1;
                                        currentParameterNumber = parameterArray[functionIndex];
                                    }
                                }
                                break;
                            }
                        //
                        // Parentesi di chiusura
                        case 9:
                            {
                                // Only a parenthesis that closes a function's argument list lowers
                                // the depth, and never below 0; that closing record is then stored
                                // at the outer depth.
                                if (parentheses > 0 && maxParameterNumber[parentheses] == 0 && functionIndex > 0)
                                    functionIndex -= 1;
                                parentheses -= 1;
                                break;
                            }
                        //
                        // Separatore di parametri funzione
                        case 5:
                            {
                                // A separator outside any parenthesis is ignored.
                                if (parentheses > 0)
                                    parameterDivider = true;
                                break;
                            }
                        default:
                            break;
                    }
                }

                // SegmentStart is the running sum of the earlier lengths: the tokens A, quote, +,
                // quote get the starts 0, 1, 2, 3.
                var pm = new FormulaArray(segment, formulaIndex, segmentLength, segmentType, functionIndex, currentFunctionName, currentFunctionWhole, currentParameterCount, currentParameterNumber, currentParameterName, currentParent);
                myFormulaArray.Add(pm);
                formulaIndex += segmentLength;
            }
        }

        //
        // Serve a definire il tipo di segmento della formula matematica
        private int IdentifySegment(string segment, string functionName)
        {
            //
            // Separatore tra parametri di funzioni
            if (string.CompareOrdinal(segment, "\"") == 0)
                return 5;


            // The checks run in this order and the first match wins, so a token listed as a local
            // variable is type 4 even if the function table also knows it.
            if (string.IsNullOrEmpty(segment.Trim()) && (segment.Length > 0))
                return 7;


            //
            // Controlliamo se è la variabile locale
            if (IdentifySegment_LocalVariable(segment))
                return 4;


            //
            // Trattamento dei valori numerici
            if (StringFunctions.IsNumeric(segment))
                return 6;


            //
            // Parentesi di apertura
            if (string.CompareOrdinal(segment, "(") == 0)
                return 8;


            //
            // Parentesi di chiusura
            if (string.CompareOrdinal(segment, ")") == 0)
                return 9;


            //
            // Controlliamo se si tratta di una funzione standard
            if (!tableFixedCostModelToken.GetLocalVariables(segment))
                return 0;


            // GetCategory and GetIsFound take no segment and are read right after
            // GetLocalVariables(segment); category 1 is tested first, so it yields 3 even when
            // IsFound would give 1.
            if (tableFixedCostModelToken.GetCategory() == 1)
                return 3;

            if (tableFixedCostModelToken.GetIsFound())
                return 1;


            return 0;
        }

        private bool IdentifySegment_LocalVariable(string segment)
        {
            // Linear, case-insensitive scan; an empty list matches nothing.
            foreach (string var in localVariableArray)
            {
                if (string.Compare(segment, var, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }

            return false;
        }
        #endregion

        #region Struttura
        /// <summary>
        /// A value type: elements read from MyFormulaArray are copies, so changing a record means
        /// replacing the whole list element.
        /// </summary>
        public struct FormulaArray
        {
            public FormulaArray(string setSegment, int setSegmentStart, int setSegmentLength, int setSegmentType, int setFunctionIndex, string setFunctionName, string setFunctionWhole, int setParameterCount, int setParameterNumber, string setParameterName, int setParent)
            {
                // Assigning the default value first lets the auto-property setters run in the
                // constructor, since a struct must be fully assigned before its members are used.
                this = new FormulaArray();
                Segment = setSegment;
                SegmentStart = setSegmentStart;
                SegmentLength = setSegmentLength;
                SegmentType = setSegmentType;
                FunctionIndex = setFunctionIndex;
                FunctionName = setFunctionName;
                FunctionWhole = setFunctionWhole;
                ParameterCount = setParameterCount;
                ParameterNumber = setParameterNumber;
                ParameterName = setParameterName;
                Parent = setParent;
            }

            public string Segment { get; set; }
            /// <summary>
            /// Offset of Segment in Formula, not in the input string.
            /// </summary>
            public int SegmentStart { get; set; }
            public int SegmentLength { get; set; }
            /// <summary>
            /// Code from IdentifySegment: 1 function, 3 category-1 token, 4 local variable, 5
            /// separator, 6 number, 7 whitespace, 8 and 9 opening and closing parenthesis, 0
            /// anything else.
            /// </summary>
            public int SegmentType { get; set; }
            /// <summary>
            /// Function nesting depth; the closing parenthesis of an argument list already carries
            /// the outer depth.
            /// </summary>
            public int FunctionIndex { get; set; }
            public string FunctionName { get; set; }
            public string FunctionWhole { get; set; }
            public int ParameterCount { get; set; }
            /// <summary>
            /// Position within the enclosing function's arguments, counted from 1 after a separator
            /// and 0 before the first one.
            /// </summary>
            public int ParameterNumber { get; set; }
            public string ParameterName { get; set; }
            /// <summary>
            /// Index in MyFormulaArray of the enclosing function record, or -1 at top level.
            /// </summary>
            public int Parent { get; set; }
        }
        #endregion
    }
}
