/*
 * Splits a formula string into a flat list of segments and tags each one with a type, nesting
 * level, enclosing function, argument name and character offsets, then answers cursor-position
 * queries against that list. ParseFormula resets state and calls Parse2, which cuts the text into
 * the parse list and hands it to FillStructure. FillStructure classifies each segment through
 * IdentifySegment and the two lookup tables, and it tracks function nesting in myLevelArray.
 * Offsets count display text, where a numeric argument may be shown through AltParameter, so the
 * range finders subtract the accumulated length difference to get raw-formula positions. Callers
 * set local variables before parsing and query only after ParseFormula has run.
 */
using System;
using System.Collections.Generic;


namespace JalviNor
{
    /// <summary>
    /// Holds one parsed formula at a time: each ParseFormula call replaces the segment list, and
    /// every query below reads that list.
    /// </summary>
    public class FunctionParse
    {
        /// <summary>
        /// Function token table, loaded by FillArray in the constructor. IdentifySegment looks
        /// segments up in it, and FillStructure then reads the parameter count and full text from
        /// it without passing a name, so those reads depend on the lookup just made.
        /// </summary>
        private readonly TableFixedCostModelToken tableFixedCostModelToken = new TableFixedCostModelToken();
        /// <summary>
        /// Per-function parameter table. IsToken tells IdentifySegment whether a segment names a
        /// parameter of the enclosing function, and FindParameter maps a function name and
        /// one-based argument number to that argument's name.
        /// </summary>
        private readonly TableFixedCostModelTokenParameter tableFixedCostModelParameter = new TableFixedCostModelTokenParameter();
        /// <summary>
        /// Parsed segments in formula order. Each parse segment yields exactly one entry, so an
        /// entry's index equals its position in parse2, which FillStructure relies on when it
        /// stores its loop index as Parent.
        /// </summary>
        private readonly List<FormulaArray> myFormulaArray = new List<FormulaArray>();
        /// <summary>
        /// Saved context per nesting level, indexed by level. ParseFormula creates ten entries,
        /// levels 0 to 9, which bounds how deep function calls can nest.
        /// </summary>
        private readonly List<LevelArray> myLevelArray = new List<LevelArray>();

        /// <summary>
        /// Raw segments from Parse2's character scan; WriteToArray never adds an empty string.
        /// </summary>
        private readonly List<string> parse = new List<string>();
        /// <summary>
        /// Parse2 assigns it the same list object as parse, not a copy, so clearing parse on a
        /// re-parse also empties parse2; by then FillStructure has already consumed it.
        /// </summary>
        private List<string> parse2 = new List<string>();
        /// <summary>
        /// Names that IdentifySegment types as local variables (4). They are compared without case
        /// and checked before the numeric test, so a matching name wins over every later rule.
        /// </summary>
        private List<string> localVariableArray = new List<string>();

        /// <summary>
        /// Index of the segment found by the last GetCurrentArrayIndex or FindArrayIndex_This call,
        /// or -1 when none matched; GetParameterName and FindPreviousParameter read it right after
        /// making that call.
        /// </summary>
        public int CurrentArrayIndex { get; set; }


        /// <summary>
        /// Formula text last parsed; FixSpacing replaces it with the rebuilt text.
        /// FindArray_PrevSpace reads its length, so ParseFormula must have been called first.
        /// </summary>
        private string MasterFormula { get; set; }

        /// <summary>
        /// Returns the live list itself, so a caller's edits change the parsed state.
        /// </summary>
        public List<FormulaArray> MyFormulaArray
        {
            get { return myFormulaArray; }
        }

        public List<FormulaArray> GetMyFormulaArray()
        {
            return myFormulaArray;
        }

        /// <summary>
        /// Keeps the caller's list by reference. Call it before ParseFormula, because segments are
        /// checked against it only while parsing.
        /// </summary>
        public void SetLocalVariableArray(List<string> listArray)
        {
            localVariableArray = listArray;
        }

        /// <summary>
        /// Null or empty input leaves an empty segment list and skips the level reset. With
        /// setFixSpacing, Parse2 normalises spacing and then parses the rebuilt text a second time.
        /// </summary>
        public void ParseFormula(string setFormula, bool setFixSpacing = false)
        {
            MasterFormula = setFormula;
            myFormulaArray.Clear();
            if (string.IsNullOrEmpty(setFormula))
            {
                return;
            }

            myLevelArray.Clear();
            const int maxLevel = 9;
            for (int index = 0; index < maxLevel + 1; index++)
            {
                // Entries start with -1 and empty fields. Level 0's entry is never written,
                // because a function raises the level before saving, so closing a top-level call
                // restores exactly these values.
                myLevelArray.Add(new LevelArray(-1, string.Empty, string.Empty, -1, -1, -1));
            }
            Parse2(MasterFormula, setFixSpacing);
        }

        /// <summary>
        /// Loads both lookup tables before any parse, since IdentifySegment consults them;
        /// CurrentArrayIndex starts at -1, meaning no segment is selected.
        /// </summary>
        public FunctionParse()
        {
            CurrentArrayIndex = -1;

            bool retVal = tableFixedCostModelToken.FillArray();
            retVal = tableFixedCostModelParameter.FillArray();

        }

        /// <summary>
        /// Returns the first segment whose inclusive range start..start+length-1 contains position:
        /// a segment at 5 with length 3 covers 5, 6 and 7. Unlike FindArrayIndex_This, a segment's
        /// first character counts.
        /// </summary>
        public int GetCurrentArrayIndex(int position)
        {
            CurrentArrayIndex = -1;
            int count = myFormulaArray.Count;
            for (int index = 0; index < count; index++)
            {
                int start = myFormulaArray[index].ParameterStart;
                int end = start + myFormulaArray[index].ParameterLength - 1;
                if (start <= position && end >= position)
                {
                    CurrentArrayIndex = index;
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the argument-slot name of the segment covering position, or empty when no
        /// segment covers it; it reads CurrentArrayIndex as set by GetCurrentArrayIndex.
        /// </summary>
        public string GetParameterName(int position)
        {
            if (GetCurrentArrayIndex(position) < 0)
            {
                return string.Empty;
            }
            return myFormulaArray[CurrentArrayIndex].ParameterName;
        }

        /// <summary>
        /// Scans forward from the enclosing function's entry (Parent, or 0 when Parent is -1) for
        /// the first segment whose argument name matches parameterName, ignoring case, and returns
        /// that segment's text. The loop stops before the last entry. Returns empty when position
        /// hits no segment or nothing matches.
        /// </summary>
        public string FindPreviousParameter(int position, string parameterName)
        {
            if (GetCurrentArrayIndex(position) < 0)
            {
                return string.Empty;
            }

            string retVal;
            var x = myFormulaArray[CurrentArrayIndex];
            int parent = x.Parent;
            retVal = string.Empty;
            for (int index = Math.Max(parent, 0); index < myFormulaArray.Count - 1; index++)
            {
                if (string.Compare(parameterName, myFormulaArray[index].ParameterName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    x = myFormulaArray[index];
                    retVal = x.Parameter;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Without a token, returns the total segment count; otherwise counts segments whose raw
        /// text equals token, ignoring case.
        /// </summary>
        public int GetCount(string token = "")
        {
            int retVal = 0;
            if (string.IsNullOrEmpty(token))
            {
                return myFormulaArray.Count;
            }

            foreach (FormulaArray f in myFormulaArray)
            {
                if (string.Compare(token, f.Parameter, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    retVal++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// For each segment whose text equals token, scans every later segment to the end of the
        /// list for the first one whose argument name is parameterName and whose value is non-empty
        /// after trimming, and returns that trimmed value; returns empty when nothing qualifies.
        /// </summary>
        public string FindParameter(string token, string parameterName, int index = 0)
        {
            string value = string.Empty;
            int count = myFormulaArray.Count;
            for (int i = 0; i < count; i++)
            {
                string q = myFormulaArray[i].Parameter;
                if (string.Compare(token, q, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    for (int k = i + 1; k < count; k++)
                    {
                        string b = myFormulaArray[k].Parameter;
                        // Spaces and then double quotes are trimmed before the emptiness test, so
                        // a quoted empty string or a lone space is skipped and the search goes on.
                        b = b.Trim();
                        b = b.Trim('"');
                        if (string.Compare(parameterName, myFormulaArray[k].ParameterName, StringComparison.OrdinalIgnoreCase) ==
                            0 && !string.IsNullOrEmpty(b))
                        {
                            return b;
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Returns the index of the first segment whose text equals parameter, ignoring case, and
        /// gives back that segment's enclosing function name; returns -1 and an empty name when
        /// none matches.
        /// </summary>
        public int FindParameter(string parameter, int startIndex, out string tokenName)
        {
            int count = myFormulaArray.Count;
            tokenName = string.Empty;
            for (int i = 0; i < count; i++)
            {
                string z = myFormulaArray[i].Parameter;
                if (string.Compare(parameter, z, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    tokenName = myFormulaArray[i].TokenName;
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the segment whose interior holds setPosition, testing start &lt; position &lt;
        /// start+length. A position on a segment's first character therefore doesn't match it, and
        /// a one-character segment never matches. Example: with "Foo" at 0 and "(" at 3, position 1
        /// gives 0 and position 3 gives -1. Position 0, and positions at or past the end of the
        /// last segment, return -1 at once.
        /// </summary>
        public int FindArrayIndex_This(int setPosition)
        {
            if (myFormulaArray.Count == 0)
            {
                return -1;
            }
            int size = myFormulaArray.Count - 1;

            CurrentArrayIndex = -1;
            int end = myFormulaArray[size].ParameterStart + myFormulaArray[size].ParameterLength;
            if (setPosition >= end | setPosition == 0)
            {
                return -1;
            }
            for (int index = size; index >= 0; index--)
            {
                int start = myFormulaArray[index].ParameterStart;
                int ending = start + myFormulaArray[index].ParameterLength;
                if (setPosition > start && setPosition < ending)
                {
                    CurrentArrayIndex = index;
                    break;
                }
            }
            if (CurrentArrayIndex >= 0)
            {
                return CurrentArrayIndex;
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the segment before the one at setPosition. Matching is inclusive at
        /// both ends and scans from the end, so a boundary belongs to the later segment. Positions
        /// at or past the end, or not matched by any segment from index 1 up, give the last index;
        /// a result of 0 is reported as -1, as are position 0 and an empty list. Example: with
        /// "Foo" at 0 and "(" at 3, position 3 matches index 1, so retVal is 0 and -1 is returned.
        /// </summary>
        public int FindArrayIndex_Prev(int setPosition, bool setSkipSpace = true)
        {
            if (myFormulaArray.Count == 0 || setPosition == 0)
            {
                return -1;
            }
            int lastIndex = myFormulaArray.Count - 1;

            int retVal = -1;
            int end = myFormulaArray[lastIndex].ParameterStart + myFormulaArray[lastIndex].ParameterLength;
            if (setPosition >= end)
            {
                return myFormulaArray.Count - 1;
            }

            for (int index = myFormulaArray.Count - 1; index > 0; index -= 1)
            {
                int start = myFormulaArray[index].ParameterStart;
                int ending = start + myFormulaArray[index].ParameterLength;
                if (setPosition >= start && setPosition <= ending)
                {
                    retVal = index - 1;
                    break;
                }
            }
            if (retVal == -1)
            {
                return myFormulaArray.Count - 1;

            }

            if (retVal == 0)
            {
                return -1;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the segment that starts at or contains setPosition. Ranges are inclusive and
        /// scanned from the end, so on a boundary the later segment wins: with "Foo" at 0 and "("
        /// at 3, position 3 gives 1. Position 0 gives 0 for a non-empty list, and positions at or
        /// past the end give -1.
        /// </summary>
        public int FindArrayIndex_Next(int setPosition)
        {
            if (myFormulaArray.Count == 0)
            {
                return -1;
            }
            if (setPosition == 0)
            {
                if (myFormulaArray.Count > 0)
                {
                    return 0;
                }
            }
            int lastIndex = myFormulaArray.Count - 1;

            int retVal = -1;
            int end = myFormulaArray[lastIndex].ParameterStart + myFormulaArray[lastIndex].ParameterLength;
            if (setPosition >= end)
            {
                return -1;
            }
            for (int index = myFormulaArray.Count - 1; index >= 0; index -= 1)
            {
                int start = myFormulaArray[index].ParameterStart;
                int ending = start + myFormulaArray[index].ParameterLength;
                if ((setPosition >= start && setPosition <= ending))
                {
                    retVal = index;
                    break;
                }
            }
            return retVal;
        }


        //returns true if the segment before the given position is a space
        public bool FindArray_PrevSpace(int setPosition)
        {
            if (setPosition > MasterFormula.Length)
            {
                return false;
            }
            // Takes the segment containing the character before setPosition, then checks whether
            // the segment ahead of it is whitespace (type 7); index 0 has no predecessor, so it
            // yields false.
            int index = FindArrayIndex_This(setPosition - 1);
            if (index > 0)
            {
                index--;
                if (myFormulaArray[index].ParameterType == 7)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For a function token (type 1), spans from its start to the end of the last later segment
        /// with the same function name whose Parent is that token, which reaches its closing
        /// parenthesis; for a local variable (type 4), spans just that segment. Only these two
        /// types set the bounds.
        /// </summary>
        public void FindFormula_StartEnd(int setPosition, out int setBegin, out int setEnd)
        {
            int currentArrayIndex;
            setBegin = -1;
            setEnd = -1;

            int thisIndex = FindArrayIndex_This(setPosition);
            if (thisIndex < 0)
            {
                return;
            }
            currentArrayIndex = thisIndex;
            // Sums how much longer each earlier segment's display text is than its raw text;
            // subtracting the sum turns display offsets into raw-formula offsets. Example: an
            // earlier 2 shown as the quoted "Ball End Mill" adds 15 - 1 = 14. Only a positive
            // total is applied.
            int sizeAdjust = 0;
            for (int i = 0; i < currentArrayIndex; i++)
            {
                if (!string.IsNullOrEmpty(myFormulaArray[i].AltParameter))
                {
                    sizeAdjust += myFormulaArray[i].AltParameter.Length - myFormulaArray[i].Parameter.Length;
                }
            }

            if (myFormulaArray[currentArrayIndex].ParameterType == 1)
            {
                setBegin = myFormulaArray[currentArrayIndex].ParameterStart;
                string fn = myFormulaArray[currentArrayIndex].TokenName;
                int x = currentArrayIndex;
                while (x < myFormulaArray.Count)
                {
                    // Entries inside the call store the function's index as Parent, including its
                    // own ( and ), which FillStructure adds before restoring the outer context.
                    // Entries of nested calls carry another name and are skipped, while the outer
                    // call's entries after them still count.
                    if (string.CompareOrdinal(fn, myFormulaArray[x].TokenName) == 0 &&
                        (x == currentArrayIndex || myFormulaArray[x].Parent == currentArrayIndex))
                    {
                        setEnd = myFormulaArray[x].ParameterStart + myFormulaArray[x].ParameterLength;
                    }
                    x++;
                }

            }
            else if (myFormulaArray[currentArrayIndex].ParameterType == 4)
            {
                setBegin = myFormulaArray[currentArrayIndex].ParameterStart;
                setEnd = myFormulaArray[currentArrayIndex].ParameterStart + myFormulaArray[currentArrayIndex].ParameterLength;
            }

            if (sizeAdjust > 0)
            {
                setBegin = setBegin - sizeAdjust;
                setEnd = setEnd - sizeAdjust;
            }
        }

        /// <summary>
        /// Takes the segment at setPosition and widens it over the unbroken run of neighbouring
        /// segments with the same enclosing function name, returning the run's start and end
        /// converted to raw positions. A nested call breaks the run, because its entries carry its
        /// own name.
        /// </summary>
        public void FindFunction_StartEnd(int setPosition, out int setBegin, out int setEnd)
        {
            setBegin = -1;
            setEnd = -1;

            int currentArrayIndex = FindArrayIndex_This(setPosition);
            if (currentArrayIndex < 0)
            {
                // If this also returns -1, there is no segment to measure and both bounds stay
                // at -1.
                currentArrayIndex = FindArrayIndex_Next(setPosition);
            }
            if (currentArrayIndex < 0)
            {
                return;
            }
            int sizeAdjust = 0;
            for (int i = 0; i < currentArrayIndex; i++)
            {
                if (!string.IsNullOrEmpty(myFormulaArray[i].AltParameter))
                {
                    sizeAdjust += myFormulaArray[i].AltParameter.Length - myFormulaArray[i].Parameter.Length;
                }
            }

            setBegin = myFormulaArray[currentArrayIndex].ParameterStart;
            setEnd = myFormulaArray[currentArrayIndex].ParameterStart + myFormulaArray[currentArrayIndex].ParameterLength;
            string fn = myFormulaArray[currentArrayIndex].TokenName;


            // Each walk stops at the first different name. The run includes the function's own
            // token, which carries its own name, and spaces inserted by FixSpacing, which copy the
            // name.
            for (int x = currentArrayIndex; x >= 0; x--)
            {
                if (string.CompareOrdinal(fn, myFormulaArray[x].TokenName) != 0)
                {
                    break;
                }
                setBegin = myFormulaArray[x].ParameterStart;
            }

            for (int x = currentArrayIndex; x < myFormulaArray.Count; x++)
            {

                if (string.CompareOrdinal(fn, myFormulaArray[x].TokenName) != 0)
                {
                    break;
                }
                setEnd = myFormulaArray[x].ParameterStart + myFormulaArray[x].ParameterLength;
            }

            if (sizeAdjust > 0)
            {
                setBegin = setBegin - sizeAdjust;
                setEnd = setEnd - sizeAdjust;
            }
        }

        /// <summary>
        /// Finds the bounds of the single argument holding setPosition. The nearest comma or ( of
        /// the same call going backward gives setFirst one past it; the next comma or ) going
        /// forward gives setLast one before it, so setLast is inclusive. Example for Foo(1,22):
        /// segments start Foo 0, ( 3, 1 4, comma 5, 22 6, ) 8; position 7 hits 22, so setFirst is 6
        /// and setLast is 7. setAltParameterSize returns the display-to-raw adjustment.
        /// </summary>
        public void FindParameter_FirstLast(int setPosition, out int setFirst, out int setLast, out int setAltParameterSize)
        {
            setFirst = -1;
            setLast = -1;
            setAltParameterSize = 0;

            int thisArray = FindArrayIndex_This(setPosition);
            if (thisArray < 0)
            {
                thisArray = FindArrayIndex_Next(setPosition);
            }
            if (thisArray < 0)
            {
                return;
            }
            int currentArrayIndex;

            int sizeAdjust = 0;
            for (int i = 0; i < thisArray; i++)
            {
                if (!string.IsNullOrEmpty(myFormulaArray[i].AltParameter))
                {
                    sizeAdjust += myFormulaArray[i].AltParameter.Length - myFormulaArray[i].Parameter.Length;
                }
            }

            setFirst = myFormulaArray[thisArray].ParameterStart;
            setLast = myFormulaArray[thisArray].ParameterStart + myFormulaArray[thisArray].ParameterLength;
            string fn = myFormulaArray[thisArray].TokenName;

            currentArrayIndex = thisArray;
            for (int x = thisArray - 1; x >= 0; x--)
            {
                // Delimiters carrying another function name belong to nested calls and are passed
                // over.
                if (string.CompareOrdinal(fn, myFormulaArray[x].TokenName) == 0)
                {
                    if (myFormulaArray[x].ParameterType != 5 && myFormulaArray[x].ParameterType != 8)
                    {
                        continue;
                    }

                    currentArrayIndex = x;
                    setFirst = myFormulaArray[x].ParameterStart + 1;
                    break;
                }
            }

            // When no opening delimiter was found, this search starts after the current segment
            // and setFirst keeps that segment's start; without a closing delimiter, setLast keeps
            // the segment's end.
            for (int x = currentArrayIndex + 1; x < myFormulaArray.Count; x++)
            {
                if (string.CompareOrdinal(fn, myFormulaArray[x].TokenName) == 0)
                {
                    if (myFormulaArray[x].ParameterType != 5 && myFormulaArray[x].ParameterType != 9)
                    {
                        continue;
                    }
                    setLast = myFormulaArray[x].ParameterStart - 1;
                    break;
                }
            }

            if (sizeAdjust > 0)
            {
                setFirst = setFirst - sizeAdjust;
                setLast = setLast - sizeAdjust;
            }
            setAltParameterSize = sizeAdjust;
        }


        /// <summary>
        /// Replaces a segment's raw and display text. The length follows the display text, so
        /// setAltParameter must not be null, and every start is then recomputed. FormulaArray is a
        /// struct, so the modified copy has to be written back into the list.
        /// </summary>
        public void UpdateSegment(int setIndex, string setParameter, string setAltParameter)
        {
            FormulaArray a = myFormulaArray[setIndex];
            a.Parameter = setParameter;
            a.AltParameter = setAltParameter;
            a.ParameterLength = setAltParameter.Length;
            myFormulaArray[setIndex] = a;
            ReindexArray();
        }

        /// <summary>
        /// Cuts the text character by character. Text between double quotes becomes one segment,
        /// quotes included; comma, parentheses and newline become segments of their own; = starts a
        /// new segment; ! ends the current one. Runs of digits, periods and apostrophes form their
        /// own segments, and any other character, spaces included, extends the current text.
        /// Example: Foo(1,"a b") gives Foo, (, 1, comma, "a b" and ).
        /// </summary>
        private void Parse2(string setFormula, bool setFixSpacing = false)
        {
            char[] charArray;
            parse.Clear();
            charArray = ",.0123456789'!".ToCharArray();

            string segment = string.Empty;
            bool readingNumber = false;
            bool isCharacterString = false;
            bool ignoreSplit = false;

            string sQ = setFormula;
            for (int index = 0; index < sQ.Length; index++)
            {
                string s;
                s = Convert.ToString(sQ[index]);

                // Inside a quoted string every character except the closing quote is appended and
                // s is emptied, so none of the branches below splits the text.
                if (isCharacterString)
                {
                    if (s != "\"")
                    {
                        segment += s;
                        s = string.Empty;
                    }
                }

                // An opening quote flushes pending text and starts a segment with the quote; a
                // closing quote appends itself, flushes the string and skips the rest of the loop
                // body.
                if (s == "\"")
                {
                    readingNumber = false;
                    if (!isCharacterString)
                    {
                        WriteToArray(segment);
                    }
                    else
                    {
                        segment += s;
                        WriteToArray(segment);
                        isCharacterString = false;
                        segment = string.Empty;
                        continue;
                    }
                    isCharacterString = true;
                    segment = s;
                }
                else if (s == "," || s == "(" || s == ")" || s == "\n")
                {
                    readingNumber = false;
                    WriteToArray(segment);
                    WriteToArray(s);
                    segment = string.Empty;
                }
                else if (s == "=")
                {
                    readingNumber = false;
                    WriteToArray(segment);
                    segment = s;
                }
                else if (s == "!")
                {
                    segment += s;
                    WriteToArray(segment);
                    segment = string.Empty;
                }
                else if (s != "\n")
                {
                    // Comma and ! in charArray never reach this test because earlier branches take
                    // them, so here only digits, periods and apostrophes mark a number run.
                    if (s.IndexOfAny(charArray) >= 0)
                    {
                        if (!readingNumber)
                        {
                            WriteToArray(segment);
                            segment = string.Empty;
                        }
                        readingNumber = true;
                        segment += s;
                    }
                    else
                    {
                        // A non-number character after a number run flushes the number first, so
                        // 12ab gives 12 and ab.
                        if ((readingNumber) | (ignoreSplit))
                        {
                            WriteToArray(segment);
                            readingNumber = false;
                            ignoreSplit = false;
                            segment = string.Empty;
                        }
                        segment += s;
                    }
                }
            }
            WriteToArray(segment);

            parse2 = parse;
            var x = FillStructure();
            // FixSpacing edits the segment list and MasterFormula, and the rebuilt raw text is cut
            // again without setFixSpacing, so the recursion runs once and the final list comes
            // from that second pass.
            if (setFixSpacing)
            {
                FixSpacing();
                var formula = BuildFormula();
                Parse2(formula);
            }
        }

        /// <summary>
        /// Drops empty strings, so flushing an empty buffer is harmless.
        /// </summary>
        private void WriteToArray(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                parse.Add(value);
            }
        }

        /// <summary>
        /// Walks parse2 once and adds exactly one FormulaArray per segment, carrying context in
        /// locals. level counts open calls; tokenName, wholeFunction and numberParameters describe
        /// the innermost call; currentPosition is the one-based argument number within it;
        /// parameterName is that argument's name; parent is the innermost function's entry index,
        /// -1 at top level. Always returns true.
        /// </summary>
        private bool FillStructure()
        {
            myFormulaArray.Clear();
            int level = 0;
            string parameter = "";
            int parameterType = 0;
            int parameterStart = 0;
            int parameterLength;
            string parameterName = "";
            int numberParameters = 0;
            int currentPosition = 0;
            string wholeFunction = "", tokenName = "";
            string altParameter;
            int parent = -1;
            int openParen = -1;

            // whichParen is the running parenthesis depth; openParen is the depth at which the
            // innermost function's ( was seen, so only the matching ) closes that function.
            int whichParen = 0;
            for (int i = 0; i < parse2.Count; i++)
            {
                parameter = parse2[i];
                int myFormulaArrayCount = myFormulaArray.Count;

                // The innermost function's name is passed so its parameter names are recognised.
                // An unrecognised segment in a named argument slot takes the type of the slot name
                // instead, e.g. 2 when IsToken accepts that name for the function.
                parameterType = IdentifySegment(parameter, tokenName);
                if (parameterType == 0)
                {
                    if (!string.IsNullOrEmpty(parameterName))
                    {
                        parameterType = IdentifySegment(parameterName, tokenName);
                    }
                }

                parameterLength = parameter.Length;
                altParameter = string.Empty;

                //function
                if (parameterType == 1)
                {
                    // Entering a call: the parameter count and full text come from the lookup
                    // IdentifySegment just made. This call's context is saved in its level's entry
                    // and read back when a call nested inside it closes and the level drops to
                    // this one.
                    level += 1;
                    numberParameters = tableFixedCostModelToken.GetNumberParameters();
                    wholeFunction = tableFixedCostModelToken.GetTokenFull();
                    tokenName = parameter;
                    // save tokenname WholeFunction paramter count in myLevelArray
                    LevelArray l = myLevelArray[level];
                    l.Parent = i;
                    l.TokenName = tokenName;
                    l.WholeFunction = wholeFunction;
                    l.ParameterCount = numberParameters;
                    l.CurrentParameter = 0;
                    l.OpenParen = -1;
                    myLevelArray[level] = l;

                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, currentPosition, parameterStart,
                                                                     parameterLength, parameterName, numberParameters, wholeFunction, tokenName, altParameter, parent));
                    parameterName = string.Empty;
                    currentPosition = 0;
                    // parent becomes this entry's index, equal to i, so the call's own ( and every
                    // segment inside it point back to the function token.
                    parent = i;
                }
                    //8open paren
                else if (parameterType == 8)
                {
                    whichParen++;
                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, currentPosition, parameterStart,
                                                                    parameterLength, parameterName, 0, wholeFunction, tokenName, altParameter, parent));
                    // Only a ( straight after a function token opens its argument list. It moves
                    // to argument 1 when the function takes parameters, looks up that argument's
                    // name and records the depth so the matching ) can be recognised; any other (
                    // only raises the depth.
                    if (myFormulaArrayCount > 0)
                    {
                        if (myFormulaArray[myFormulaArrayCount - 1].ParameterType == 1)
                        {
                            if (numberParameters > 0)
                            {
                                currentPosition++;
                                parameterName = tableFixedCostModelParameter.FindParameter(tokenName, currentPosition);
                            }

                            LevelArray l = myLevelArray[level];
                            l.OpenParen = openParen = whichParen;
                            l.CurrentParameter = currentPosition;
                            myLevelArray[level] = l;

                        }
                    }
                }
                    //9close paren
                else if (parameterType == 9)
                {
                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, currentPosition, parameterStart,
                                                                    parameterLength, string.Empty, 0, wholeFunction, tokenName, altParameter, parent));
                    // The ) entry is added before the outer context is restored, so it keeps the
                    // closing call's name and parent.
                    if (myFormulaArrayCount > 0)
                    {
                        // A ) at the depth recorded for the innermost call closes it: level drops,
                        // and the outer call's context, argument number and argument name come
                        // back from myLevelArray. For a top-level call that is level 0's untouched
                        // entry, so parent returns to -1 and the names to empty.
                        if (openParen == whichParen)
                        {
                            level--;
                            parent = myLevelArray[level].Parent;
                            tokenName = myLevelArray[level].TokenName;
                            wholeFunction = myLevelArray[level].WholeFunction;
                            numberParameters = myLevelArray[level].ParameterCount;

                            currentPosition = myLevelArray[level].CurrentParameter;
                            parameterName = tableFixedCostModelParameter.FindParameter(tokenName, currentPosition);
                            openParen = myLevelArray[level].OpenParen;
                        }
                        whichParen--;
                    }
                }
                    //space
                else if (parameterType == 7)
                {
                    // Whitespace is stored at level 0 with no argument number or name, but keeps
                    // the enclosing call's name and parent.
                    myFormulaArray.Add(new FormulaArray(0, parameter, parameterType, 0, parameterStart,
                                                                   parameterLength, string.Empty, 0, wholeFunction, tokenName, string.Empty, parent));
                }
                    //5comma
                else if (parameterType == 5)
                {
                    // A comma ends the current argument; the comma itself gets no name, and inside
                    // a call the argument number then advances and the next argument's name is
                    // looked up.
                    parameterName = string.Empty;
                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, 0, parameterStart,
                                                                    parameterLength, parameterName, 0, wholeFunction, tokenName, altParameter, parent));
                    if (myFormulaArrayCount > 0 && myFormulaArray[myFormulaArrayCount - 1].ParameterType == 1)
                    {
                        currentPosition++;
                        parameterName = tableFixedCostModelParameter.FindParameter(tokenName, currentPosition);
                        LevelArray l = myLevelArray[level];
                        l.OpenParen = openParen = whichParen;
                        l.CurrentParameter = currentPosition;
                        myLevelArray[level] = l;
                    }

                    if (level > 0)
                    {
                        currentPosition++;
                        parameterName = tableFixedCostModelParameter.FindParameter(tokenName, currentPosition);
                        LevelArray l = myLevelArray[level];
                        l.OpenParen = openParen = whichParen;
                        l.CurrentParameter = currentPosition;
                        myLevelArray[level] = l;
                    }
                }
                    //numeric value
                else if (parameterType == 6)
                {
                    // The argument name chooses a display mapping for the number. When one
                    // applies, the segment's length, and thus every later start, follows the
                    // display text.
                    altParameter = GetReplacementIndexName(parameterName, parameter);
                    if (!string.IsNullOrEmpty(altParameter))
                    {
                        parameterLength = altParameter.Length;
                    }
                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, currentPosition, parameterStart,
                                                                    parameterLength, parameterName, numberParameters, wholeFunction, tokenName, altParameter, parent));
                }
                    //local variable
                else if (parameterType == 4)
                {
                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, currentPosition, parameterStart,
                                                                    parameterLength, parameterName, numberParameters, wholeFunction, tokenName, altParameter, parent));
                }
                    //amount token
                else if (parameterType == 3)
                {
                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, currentPosition, parameterStart,
                                                                    parameterLength, parameterName, numberParameters, wholeFunction, tokenName, altParameter, parent));
                }

                    //function parameter
                else if (parameterType == 2)
                {
                    string workstring = parameter;
                    if (string.IsNullOrEmpty(parameter))
                    {
                        workstring = parameterName;
                    }
                    myFormulaArray.Add(new FormulaArray(level, workstring, parameterType, currentPosition, parameterStart,
                                                                    parameterLength, parameterName, numberParameters, wholeFunction, tokenName, altParameter, parent));
                }

                    //default
                else
                {
                    // Unrecognised segments get empty function names and display text and a parent
                    // of 0, so a same-name run in FindFunction_StartEnd stops at them.
                    myFormulaArray.Add(new FormulaArray(level, parameter, parameterType, currentPosition, parameterStart,
                                                                    parameterLength, parameterName, numberParameters, string.Empty, string.Empty, string.Empty, 0));
                }
                // Starts accumulate display lengths: segments of lengths 3, 1 and 2 start at 0, 3
                // and 4.
                parameterStart = parameterStart + parameterLength;
            }
            return true;
        }

        /// <summary>
        /// Returns a type code, tested in this order: 5 comma, 7 non-empty whitespace, 4 local
        /// variable, 6 numeric, 8 (, 9 ), 2 parameter of the calling function, then from the token
        /// table 3 when its category is 1 and 1 when the token is found, else 0. The order decides
        /// ties, so a number or function name that is also a local variable is typed 4.
        /// </summary>
        private int IdentifySegment(string thisSegment, string arrayTokenName)
        {
            if (string.CompareOrdinal(thisSegment, ",") == 0)
            {
                return 5;
            }

            if (string.IsNullOrEmpty(thisSegment.Trim()))
            {
                if (thisSegment.Length > 0)
                {
                    return 7;
                }
            }

            foreach (var s in localVariableArray)
            {
                if (string.Compare(thisSegment, s, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return 4;
                }
            }

            if (StringFunctions.IsNumeric(thisSegment))
            {
                return 6;
            }

            if (string.CompareOrdinal(thisSegment, "(") == 0)
            {
                return 8;
            }
            if (string.CompareOrdinal(thisSegment, ")") == 0)
            {
                return 9;
            }

            //arrayTokenName is the calling function's name
            if (!string.IsNullOrEmpty(arrayTokenName))
            {
                if (tableFixedCostModelParameter.IsToken(arrayTokenName, thisSegment))
                {
                    return 2;
                }
            }

            //Token checks
            if (tableFixedCostModelToken.GetLocalVariables(thisSegment))
            {
                if (tableFixedCostModelToken.GetCategory() == 1)
                {
                    return 3;
                }
                if (tableFixedCostModelToken.GetIsFound())
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Normalises spacing: drops segments that are exactly one space, puts one space after each
        /// comma and on both sides of each amount token (type 3), recomputes starts and rebuilds
        /// MasterFormula from the raw text. Example: Foo(1,2) becomes Foo(1, 2). Wider whitespace
        /// segments stay, and the removal loop stops at index 1, so a space at index 0 also stays.
        /// </summary>
        private void FixSpacing()
        {
            if (myFormulaArray.Count == 0)
            {
                return;
            }
            string aa;

            // Deleting from the end keeps the indices still to visit valid; each DeleteSegment
            // also recomputes the starts.
            for (int j = myFormulaArray.Count - 1; j > 0; j--)
            {
                FormulaArray n = myFormulaArray[j];
                if (string.CompareOrdinal(n.Parameter, " ") == 0)
                {
                    DeleteSegment(j);
                }
            }

            for (int i = 0; i < myFormulaArray.Count; i++)
            {
                int x;
                string up, down;
                var p1 = myFormulaArray[i];
                x = p1.ParameterType;
                p1 = myFormulaArray[i];
                up = p1.TokenName;
                p1 = myFormulaArray[i];
                down = p1.WholeFunction;

                if (x == 5)
                {
                    // Inserted spaces copy the comma's function name and full text, so they stay
                    // inside that call's run; their parent is 0 and their AltParameter is null.
                    FormulaArray a = default(FormulaArray);
                    a.Level = 0;
                    a.Parameter = " ";
                    a.ParameterType = 7;
                    a.ParameterNumber = 0;
                    a.ParameterStart = 0;
                    a.ParameterLength = 1;
                    a.ParameterName = string.Empty;
                    a.NumberParameters = 0;
                    a.WholeFunction = down;
                    a.TokenName = up;
                    a.Parent = 0;
                    myFormulaArray.Insert(i + 1, a);
                }
                else if (x == 3)
                {
                    FormulaArray a = default(FormulaArray);
                    a.Level = 0;
                    a.Parameter = " ";
                    a.ParameterType = 7;
                    a.ParameterNumber = 0;
                    a.ParameterStart = 0;
                    a.ParameterLength = 1;
                    a.ParameterName = string.Empty;
                    a.NumberParameters = 0;
                    a.WholeFunction = down;
                    a.TokenName = up;
                    a.Parent = 0;
                    myFormulaArray.Insert(i + 1, a);
                    // Inserting after and then before shifts the token to i + 1. The extra
                    // increment moves onto it, and the loop's own increment then passes the
                    // trailing space, so no token is padded twice.
                    myFormulaArray.Insert(i, a);
                    i++;
                }
            }
            ReindexArray();


            aa = string.Empty;
            foreach (var f in myFormulaArray)
            {
                aa += f.Parameter;
            }

            MasterFormula = aa;
        }

        /// <summary>
        /// Removes one segment and recomputes starts; an index past the last is ignored, while a
        /// negative one makes List.RemoveAt throw.
        /// </summary>
        public void DeleteSegment(int setSegment)
        {
            if (setSegment > myFormulaArray.Count - 1)
            {
                return;
            }

            myFormulaArray.RemoveAt(setSegment);
            ReindexArray();
        }

        /// <summary>
        /// Recomputes every start as the sum of the lengths before it and leaves lengths unchanged;
        /// needed after any insert, delete or length change.
        /// </summary>
        private void ReindexArray()
        {
            int currentPosition = 0, currentSegment = 0;
            for (int index = 0; index < myFormulaArray.Count; index++)
            {
                var a = myFormulaArray[index];
                a.ParameterStart = currentPosition = currentPosition + currentSegment;
                currentSegment = myFormulaArray[index].ParameterLength;
                myFormulaArray[index] = a;
            }
        }

        /// <summary>
        /// Maps a numeric value to quoted display text by argument name: SetToolMaterialIndex
        /// through the tool material table, SetToolStyle 1 to 3 to style names with other values
        /// giving just the two quotes, and SetToolHandedness 0 to right handed and any other value,
        /// e.g. 5, to left handed. Other names, and values that don't parse as short, give empty,
        /// which leaves the raw text shown.
        /// </summary>
        private string GetReplacementIndexName(string setTokenName, string setValue)
        {
            if (string.IsNullOrEmpty(setTokenName))
            {
                return string.Empty;
            }

            if (string.Compare(setTokenName, "SetToolMaterialIndex", StringComparison.OrdinalIgnoreCase) == 0)
            {
                short b;
                if (StringFunctions.IsNumeric(setValue) && short.TryParse(setValue, out b))
                {
                    var m = new TableSpeedFeedToolMaterial();
                    return "\"" + m.GetToolMaterialName(b) + "\"";
                }
            }
            else if (string.Compare(setTokenName, "SetToolStyle", StringComparison.OrdinalIgnoreCase) == 0)
            {
                short b;
                if (!short.TryParse(setValue, out b))
                {
                    return string.Empty;
                }
                string toolStyle = string.Empty;
                if (b == 1)
                {
                    toolStyle = "Solid End Mill";
                }
                else if (b == 2)
                {
                    toolStyle = "Ball End Mill";
                }
                else if (b == 3)
                {
                    toolStyle = "Slot Drill";
                }
                return "\"" + toolStyle + "\"";
            }
            else if (string.Compare(setTokenName, "SetToolHandedness", StringComparison.OrdinalIgnoreCase) == 0)
            {
                short b;
                if (!short.TryParse(setValue, out b))
                {
                    return string.Empty;
                }
                string toolHanded = string.Empty;
                if (b == 0)
                {
                    toolHanded = "Right Handed";
                }
                else
                {
                    toolHanded = "Left Handed";
                }
                return "\"" + toolHanded + "\"";
            }
            return string.Empty;
        }

        /// <summary>
        /// Joins raw Parameter text, not display text, so AltParameter replacements never reach the
        /// rebuilt formula.
        /// </summary>
        public string BuildFormula()
        {
            string a;
            a = string.Empty;
            foreach (var f in myFormulaArray)
            {
                a += f.Parameter;
            }
            return a;
        }

        /// <summary>
        /// Offset of setPosition inside the given segment, e.g. 1 for position 7 in a segment
        /// starting at 6. The index must be valid, and the result can be negative or beyond the
        /// segment's length.
        /// </summary>
        public int GetThisStringPosition(int setThisArray, int setPosition)
        {
            FormulaArray b;
            b = myFormulaArray[setThisArray];
            int retVal = setPosition - b.ParameterStart;
            return retVal;
        }

        /// <summary>
        /// One parsed segment. Because it is a struct, entries read from the list are copies, and
        /// every change has to be written back through the indexer, as UpdateSegment and
        /// ReindexArray do.
        /// </summary>
        public struct FormulaArray
        {
            public FormulaArray(int setLevel, string setParameter, int setParameterType, int setParameterNumber,
                                int setParameterStart, int setParameterLength, string setParameterName,
                                int setNumberParameters, string setWholeFunction, string setTokenName,
                                string setAltParameter, int setParent) : this()
            {
                Level = setLevel;
                Parameter = setParameter;
                ParameterType = setParameterType;
                ParameterNumber = setParameterNumber;
                ParameterStart = setParameterStart;
                ParameterLength = setParameterLength;
                ParameterName = setParameterName;
                NumberParameters = setNumberParameters;
                WholeFunction = setWholeFunction;
                TokenName = setTokenName;
                AltParameter = setAltParameter;
                Parent = setParent;
            }

            /// <summary>
            /// Function nesting depth at the segment; whitespace segments always hold 0.
            /// </summary>
            public int Level { get; set; }
            /// <summary>
            /// Raw formula text of the segment.
            /// </summary>
            public string Parameter { get; set; }
            /// <summary>
            /// Type code from IdentifySegment: 1 function, 2 parameter token, 3 amount token, 4
            /// local variable, 5 comma, 6 number, 7 whitespace, 8 (, 9 ), 0 otherwise.
            /// </summary>
            public int ParameterType { get; set; }
            /// <summary>
            /// One-based argument number within the enclosing call; commas and spaces hold 0.
            /// </summary>
            public int ParameterNumber { get; set; }
            /// <summary>
            /// Display offset of the first character; subtract the earlier segments' display growth
            /// to get a raw offset.
            /// </summary>
            public int ParameterStart { get; set; }
            /// <summary>
            /// Length of the display text: AltParameter's when FillStructure set one, otherwise
            /// Parameter's.
            /// </summary>
            public int ParameterLength { get; set; }
            /// <summary>
            /// Argument-slot name from the parameter table; close parentheses, commas and spaces
            /// hold none.
            /// </summary>
            public string ParameterName { get; set; }
            public int NumberParameters { get; set; }
            public string WholeFunction { get; set; }
            /// <summary>
            /// Name of the innermost enclosing function; a function token carries its own name.
            /// </summary>
            public string TokenName { get; set; }
            /// <summary>
            /// Display text replacing Parameter, empty or null when there is none.
            /// </summary>
            public string AltParameter { get; set; }
            /// <summary>
            /// Index of the innermost enclosing function's entry, -1 at top level; unrecognised
            /// segments and inserted spaces hold 0.
            /// </summary>
            public int Parent { get; set; }
        }

        /// <summary>
        /// Context saved for one nesting level while a nested call is parsed, so FillStructure can
        /// restore it when that call's ) arrives.
        /// </summary>
        public struct LevelArray
        {
            public LevelArray(int setParent, string setTokenName, string setWholeFunction,
                              int setParameterCount, int setCurrentParameter, int setOpenParen) : this()
            {
                Parent = setParent;
                TokenName = setTokenName;
                WholeFunction = setWholeFunction;
                ParameterCount = setParameterCount;
                CurrentParameter = setCurrentParameter;
                OpenParen = setOpenParen;
            }
            /// <summary>
            /// Index of this level's function token in the segment list.
            /// </summary>
            public int Parent { get; set; }
            public string TokenName { get; set; }
            public string WholeFunction { get; set; }
            public int ParameterCount { get; set; }
            /// <summary>
            /// Argument number reached in this level's call, updated at its ( and at each comma.
            /// </summary>
            public int CurrentParameter { get; set; }
            /// <summary>
            /// Parenthesis depth at which this level's ( was seen, compared with the running depth
            /// to find its matching ).
            /// </summary>
            public int OpenParen { get; set; }
        }
    }
}
