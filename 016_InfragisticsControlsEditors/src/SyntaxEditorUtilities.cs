using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Infragistics.Documents;
using Infragistics.Documents.Lexing;
using Infragistics.Documents.Parsing;
using Infragistics.Documents.Tagging;

using SYSTEM = System;

namespace Infragistics.Controls.Editors
{
    /// <summary>
    /// Utility class for the XamSyntaxEditor control.
    /// </summary>
    internal static class SyntaxEditorUtilities
    {
        /// <summary>
        /// One compiled pattern that matches any non-whitespace character.
        /// </summary>
        [ThreadStatic] 
        private static Regex s_regex = Utilities.CreateRegexCompiled(@"[^\s]", RegexOptions.None);

        #region ExpandTabs

        /// <summary>
        /// Replaces each tab with enough spaces to reach the next multiple of tabSize. startCharPos
        /// is the column of sourceText[0], so text that starts mid-line still lines up. Example:
        /// tabSize 4, startCharPos 0, "ab\tc" gives "ab" plus 2 spaces plus "c". tabSize must be
        /// positive, because zero makes the modulo below throw.
        /// </summary>
        internal static string ExpandTabs( string sourceText, int startCharPos, int tabSize, bool initialTabsOnly )
        {
            // translate tabs into spaces
            int iCharCount = 0;
            // The extra tabSize * 3 is only an initial capacity; the builder still grows if more
            // tabs need more room.
            StringBuilder builderTmp = new StringBuilder( sourceText.Length + tabSize * 3 );

            // Text with no tabs is copied unchanged in a single pass. Empty input returns an empty
            // string.
            while (iCharCount < sourceText.Length)
            {
                // find the index of the next tab
                int iTabCharIndex = sourceText.IndexOf("\t", iCharCount);

                // if a tab char was not found then append the remainder
                // of the string and break out of the loop
                if (iTabCharIndex == -1)
                {
                    builderTmp.Append( sourceText.Substring( iCharCount ) );
                    break; // no more tabs, so break out of the loop
                }

                // append the text that precedes the tab
                builderTmp.Append(sourceText, iCharCount, iTabCharIndex - iCharCount);
                // Advances the running column over the plain characters just copied, so the pad
                // width below is measured from the real column.
                startCharPos += iTabCharIndex - iCharCount;

                // find the number of spaces to pad with
                int iSpacesToPad = tabSize - (startCharPos % tabSize);

                // Always pads at least 1 space and at most tabSize spaces, because startCharPos %
                // tabSize is in [0, tabSize).
                builderTmp.Append( "".PadRight( iSpacesToPad ) );

                // Increment the start char pos by the # of chars added
                startCharPos += iSpacesToPad;

                // continue after the tab
                iCharCount = iTabCharIndex + 1;
            }

            return builderTmp.ToString();
        }

        #endregion //ExpandTabs

        #region EnsureTextLocationIsValid

        /// <summary>
        /// Returns a location that can be mapped to an offset. A character index on or past the
        /// line's trailing newline characters is pulled back to just before them. A line or offset
        /// past the document end falls back to the very end of the document.
        /// </summary>
        internal static TextLocation EnsureTextLocationIsValid( TextDocumentSnapshot snapshot, TextLocation location )
        {
            if (location.Line < snapshot.LineCount)
            {
                SnapshotLineInfo lineInfo = snapshot.LineFromIndex(location.Line);
                // The newline characters of a line belong to its last token, so that token tells
                // how many trailing characters the caret must not sit inside.
                Token lastToken = lineInfo.GetTokenAtIndex(lineInfo.TokenCount - 1, true);
                int newCharIndex = lineInfo.Length - lastToken.LexerToken.NewLineCharCount;

                // Math.Max guards against a negative index when the whole line is newline
                // characters.
                if (location.Character >= newCharIndex)
                    location = new TextLocation(location.Line, Math.Max(0, newCharIndex));
            }

            bool isValid = true;

            // Checked again after the clamp above, because a line index past the end skips that
            // block and must still be caught here.
            if (location.Line > snapshot.LineCount - 1)
                isValid = false;
            else
            {
                SnapshotLineInfo snapshotLine = snapshot.LineFromIndex(location.Line);

                int offset = snapshotLine.OverallOffset + location.Character;
                if (offset > snapshot.Length)
                    isValid = false;
            }

            // If the snapshot point is not valid then return the "last" valid 
            // Infragistics.Documents.Parsing.TextLocation.
            if (!isValid)
                return GetLastValidTextLocation(snapshot);

            return location;
        }

        #endregion //EnsureTextLocationIsValid

        #region GetAdjacentTokenOrWordLocation

        /// <summary>
        /// Finds where the caret lands for a word-wise move left or right. It stops at word edges
        /// inside tokens where the lexer gives words. For other tokens it stops at the token edges.
        /// Whitespace-only tokens are never a stop.
        /// </summary>
        internal static TextLocation GetAdjacentTokenOrWordLocation(TextDocumentSnapshot snapshot, TextLocation location, bool lookForward)
        {
            TextDocumentSnapshotScanner scanner = snapshot.CreateScanner(true);
            scanner.CurrentOffset = snapshot.OffsetFromLocation(location);

            // Set when the scanner ends on the start of a word or token while moving forward, so
            // the result is nudged one character further at the end.
            bool tryLookingFowardWhenLookingBack = false;

            // When looking back and the initial location is the first character of the current line
            // seek to the end of the previous line first
            int initialOffset = scanner.CurrentOffset;
            SnapshotLineInfo? currentLineInfo = scanner.CurrentLine;
            // Moving back from column 0 goes to the end of the previous line's text (its newline
            // excluded), rather than into the previous line's tokens.
            if (currentLineInfo != null
                && currentLineInfo.Value.LineIndex > 0 
                && lookForward == false
                && initialOffset == currentLineInfo.Value.OverallOffset)
            {
                scanner.SeekToLine(LineScanType.Previous);
                scanner.CurrentOffset += scanner.CurrentLine.TextLength;
            }
            else
            {
                // find the token (and word) at the the location
                Token? initialToken = scanner.CurrentToken;
                // True when there is no token here, or when the caret is on the last character of
                // a token longer than 1 (forward) or on the token's first character (backward). In
                // these cases the move must leave the current token.
                bool isInitialLocationAtEdgeOfToken = 
                    initialToken == null ||
                        (lookForward
                            ? initialToken.Value.Length > 1 && initialOffset == initialToken.Value.OverallOffset + initialToken.Value.Length - 1
                            : initialOffset == initialToken.Value.OverallOffset);

                if (isInitialLocationAtEdgeOfToken)
                {
                    // If we have an initial token then move forward or backward and 
                    // find the token (and word) in that direction
                    scanner.SeekToToken(lookForward ? TokenScanType.Next : TokenScanType.Previous,
                        TokenFilterNoWhitespace);

                    // If the offset was on the first char of a line we may need to skip a whitespace token
                    bool skipWhitespaceToken = false;
                    // The backward jump may have crossed onto an earlier line. If the current line
                    // is indented, the caret should stop at the line start instead of jumping over
                    // the indent.
                    if (currentLineInfo != null && lookForward == false)
                    {
                        // only skip if the initial location wasn't the final token on the line 
                        // just before the current token
                        if (initialOffset > currentLineInfo.Value.OverallOffset)
                        {
                            SnapshotLineInfo? locationLineInfo = scanner.CurrentLine;
                            if (locationLineInfo != currentLineInfo &&
                                currentLineInfo.Value.GetIndent() > 0)
                                skipWhitespaceToken = true;
                        }
                    }

                    // If the offset was on the first char of a line we may need to skip a whitespace token
                    if (skipWhitespaceToken)
                    {
                        scanner.CurrentOffset = currentLineInfo.Value.OverallOffset;
                    }
                    else if (scanner.CurrentToken is Token)
                    {
                        Token token = (Token)scanner.CurrentToken;

                        if (token.HasWords)
                        {
                            Word? currentWord2 = scanner.CurrentWord;
                            if (currentWord2 == null)
                            {
                                // The token was actually whitespace. In that case, locate the nearest word
                                // from the location.
                                //
                                SeekToNextWordStop(scanner, location, lookForward);
                            }
                            else
                            {
                                // Forward needs a gap of at least 2 and backward at least 3. Under
                                // that distance, the token stop is treated as no real move and the
                                // scanner goes on to the adjacent word.
                                int minDist = lookForward
                                                    ? 2
                                                    : 3;

                                // Don't skip word if less than the minimum distance
                                if (Math.Abs(scanner.CurrentOffset - initialOffset) < minDist)
                                {
                                    scanner.SeekToWord(lookForward ? WordScanType.Next : WordScanType.Previous);
                                    tryLookingFowardWhenLookingBack = lookForward;
                                }
                            }
                        }
                        else
                        {
                            scanner.SeekToToken(lookForward ? TokenScanType.CurrentOrNextThenCurrent : TokenScanType.CurrentOrPreviousThenCurrent, null);
                            tryLookingFowardWhenLookingBack = lookForward;
                        }
                    }
                }
                else if (initialToken != null)
                {
                    if (initialToken.Value.HasWords)
                    {
                        // If we have an initial word then move forward or backward from the location's
                        // position and find the token (and word) in that direction.
                        Word? word = scanner.CurrentWord;
                        // The caret is on the edge of the word: its last character when moving
                        // forward (for words longer than 1), or its first character when moving
                        // backward. Seeking by word from here would stall or overshoot, so the
                        // nearest word stop is computed from the raw location.
                        if ( word == null
                            || (lookForward ?
                                word.Value.Span.Length > 1 && initialOffset == (int)(word.Value.Span.End - 1) :
                                initialOffset == (int)word.Value.Span.Start)
                        )
                        {
                            // The location is at the edge of the word. In this case just seek to the 
                            // next word stop. This handles the cases like the following:
                            //     if ((foo))
                            SeekToNextWordStop(scanner, location, lookForward);
                        }
                        else
                        {
                            scanner.SeekToWord(lookForward ? WordScanType.Next : WordScanType.Previous);
                            tryLookingFowardWhenLookingBack = lookForward;
                        }
                    }
                    else
                    {
                        scanner.SeekToToken(lookForward ? TokenScanType.CurrentOrNextThenCurrent : TokenScanType.CurrentOrPreviousThenCurrent, null);
                        tryLookingFowardWhenLookingBack = lookForward;
                    }
                }
            }

            // Clamped to the document length by AdjustCurrentOffset, so moving past the end of the
            // text is safe.
            if (tryLookingFowardWhenLookingBack)
                AdjustCurrentOffset(scanner, 1);

            return snapshot.LocationFromOffset(scanner.CurrentOffset);
        }

        /// <summary>
        /// Moves the scanner to the closer of two candidates: the next or previous word, and the
        /// next or previous non-whitespace token. Whichever comes first in the direction of travel
        /// wins.
        /// </summary>
        private static void SeekToNextWordStop(TextDocumentSnapshotScanner scanner, TextLocation location, bool lookForward)
        {
            // Position the scanner at the original location.
            //
            scanner.CurrentOffset = scanner.Snapshot.OffsetFromLocation(location);

            Word? nextWord = lookForward ? scanner.PeekNextWord() : scanner.PeekPreviousWord();
            Token? nextWordToken = lookForward
                ? scanner.PeekNextToken(TokenFilterNoWhitespace)
                : scanner.PeekPreviousToken(TokenFilterNoWhitespace);

            bool isWordBeforeToken = false;
            if (nextWord != null)
            {
                // With no token in that direction, any word found wins. Otherwise the word wins
                // only if it starts before the token (forward) or ends after the token's start
                // (backward).
                isWordBeforeToken = nextWordToken == null
                    || (lookForward
                        ? (int)nextWord.Value.Span.Start < nextWordToken.Value.OverallOffset
                        : (int)nextWord.Value.Span.End > nextWordToken.Value.OverallOffset);
            }

            if (isWordBeforeToken)
            {
                if (lookForward)
                    scanner.CurrentOffset = (int)nextWord.Value.Span.End;
                else
                    scanner.CurrentOffset = (int)nextWord.Value.Span.Start;

                return;
            }

            // If the word does not come before the token then check if the token is one of the
            // ranges that are skipped as a whole. For other tokens seek to the edge of the word
            // within the token, or to the edge of the token if it has no words.
            if (nextWordToken != null)
            {
                bool isCaretAtKeyToken = false;
                // Tokens that are skipped as a whole.
                switch (nextWordToken.Value.TerminalSymbol.LanguageElement)
                {
                    case LanguageElement.OpenChevron:
                    case LanguageElement.CloseChevron:
                    case LanguageElement.Function:
                    case LanguageElement.OpenBracket:
                    case LanguageElement.CloseBracket:
                    case LanguageElement.Operator:
                    case LanguageElement.OpenBrace:
                    case LanguageElement.CloseBrace:
                        isCaretAtKeyToken = true;
                        break;
                }

                if (!isCaretAtKeyToken)
                {
                    TokenWord[] tags = nextWordToken.Value.GetWords();
                    if (tags.Length > 0)
                    {
                        // Uses the token's first word when moving forward and its last word when
                        // moving backward.
                        int tagIndex = lookForward ? 0 : tags.Length - 1;

                        int leftWordOverallOffset = nextWordToken.Value.OverallOffset + tags[tagIndex].RelativeOffset;
                        int rightWordOverallOffset = leftWordOverallOffset + tags[tagIndex].Length;
                        if (lookForward)
                        {
                            // If the word starts after the token start, stop at the word start. If
                            // it is flush with the token start, stop at the word end so the caret
                            // makes progress.
                            if (tags[tagIndex].RelativeOffset > 0)
                                scanner.CurrentOffset = leftWordOverallOffset;
                            else
                                scanner.CurrentOffset = rightWordOverallOffset;
                        }
                        else
                        {
                            // Moving back, stop after the word if text follows it inside the
                            // token. Otherwise stop at its start.
                            if (rightWordOverallOffset < nextWordToken.Value.OverallEnd)
                                scanner.CurrentOffset = rightWordOverallOffset;
                            else
                                scanner.CurrentOffset = leftWordOverallOffset;
                        }

                        return;
                    }
                    else
                    {
                        // A token that reports no words is handled like the whole-token cases
                        // below.
                        isCaretAtKeyToken = true;
                    }
                }

                if (isCaretAtKeyToken)
                {
                    if (lookForward)
                        scanner.CurrentOffset = nextWordToken.Value.Span.End;
                    else
                        scanner.CurrentOffset = nextWordToken.Value.Span.Start;

                    return;
                }
            }

            // With neither a word nor a token in that direction, step one character, clamped to
            // the document bounds.
            AdjustCurrentOffset(scanner, lookForward ? 1 : -1);
        }

        /// <summary>
        /// Keeps the offset within [0, snapshot length]. For example, length 10, offset 9, delta +3
        /// gives 10.
        /// </summary>
        private static void AdjustCurrentOffset(TextDocumentSnapshotScanner scanner, int delta)
        {
            if (delta > 0)
                scanner.CurrentOffset = Math.Max(Math.Min(scanner.CurrentOffset + delta, scanner.Snapshot.Length), 0);
            else
                scanner.CurrentOffset = Math.Max(scanner.CurrentOffset + delta, 0);
        }

        #endregion //GetAdjacentTokenOrWordLocation

        #region GetLocationOfFirstNonWhitespaceTokenOnLine

        /// <summary>
        /// Returns the location of the first non-whitespace token on the line, or column 0 when the
        /// line is blank or does not start with whitespace.
        /// </summary>
        internal static TextLocation GetLocationOfFirstNonWhitespaceTokenOnLine(TextDocumentSnapshot snapshot, int lineIndex)
        {
            TextDocumentSnapshotScanner scanner = snapshot.CreateScanner(true);
            TextLocation textLocation = new TextLocation(lineIndex, 0);
            scanner.CurrentOffset = snapshot.OffsetFromLocation(textLocation);

            if (scanner.CurrentToken.TerminalSymbol.LanguageElement != LanguageElement.WhiteSpace)
                return textLocation;

            scanner.SeekToToken(TokenScanType.Next, TokenFilterNoWhitespace);

            // If the resultant offset is on a different line then return the default (start of the line).
            textLocation = snapshot.LocationFromOffset(scanner.CurrentOffset);
            // The seek can run onto a later line when the rest of this line is whitespace. That
            // case keeps column 0.
            if (textLocation.Line == lineIndex)
                return textLocation;

            return new TextLocation(lineIndex, 0);
        }

        #endregion //GetLocationOfFirstNonWhitespaceTokenOnLine

        #region GetSpanOfWordOrTokenAtLocation

        /// <summary>
        /// Prefers the word under the caret over the enclosing token. If neither exists, the result
        /// is an empty span at the caret.
        /// </summary>
        internal static TextSpan GetSpanOfWordOrTokenAtLocation(TextDocumentSnapshot snapshot, TextLocation location)
        {
            TextDocumentSnapshotScanner scanner = snapshot.CreateScanner(true);
            scanner.CurrentOffset = snapshot.OffsetFromLocation(location);

            Word? wordUnderCaret = scanner.CurrentWord;
            if (wordUnderCaret != null)
                return wordUnderCaret.Value.Span.TextSpan;

            Token? tokenUnderCaret = scanner.CurrentToken;
            if (tokenUnderCaret != null)
                return tokenUnderCaret.Value.Span;

            // If the offset is not within a word or token then return a zero-width span.
            return new TextSpan(scanner.CurrentOffset, 0); 
        }

        #endregion //GetSpanOfWordOrTokenAtLocation

        #region GetTokenAtLocation
        internal static Token? GetTokenAtLocation(TextDocumentSnapshot snapshot, TextLocation location)
        {
            TextDocumentSnapshotScanner scanner = snapshot.CreateScanner(true);
            scanner.CurrentOffset = snapshot.OffsetFromLocation(location);
            return scanner.CurrentToken;
        }
        #endregion

        #region GetWordAtLocation
        internal static Word? GetWordAtLocation(TextDocumentSnapshot snapshot, TextLocation location)
        {
            TextDocumentSnapshotScanner scanner = snapshot.CreateScanner(true);
            scanner.CurrentOffset = snapshot.OffsetFromLocation(location);
            return scanner.CurrentWord;
        }
        #endregion

        #region TokenFilterNoWhitespace

        private static bool TokenFilterNoWhitespace(Token token)
        {
            return token.TerminalSymbol.LanguageElement != LanguageElement.WhiteSpace;
        }

        #endregion //TokenFilterNoWhitespace

        #region GetLastValidTextLocation

        /// <summary>
        /// The character index is the distance from the last line's start to the end of the
        /// document, so the location sits after the last character.
        /// </summary>
        internal static TextLocation GetLastValidTextLocation( TextDocumentSnapshot snapshot )
        {
			int lineCount = snapshot.LineCount;
            int lastLineIndex = lineCount - 1;
            SnapshotLineInfo lastLine = snapshot.LineFromIndex(lastLineIndex);
            return new TextLocation(lastLineIndex, snapshot.Length - lastLine.OverallOffset);
        }

        #endregion //GetLastValidTextLocation

        #region GetTextBetweenSnapshotPoints
        internal static string GetTextBetweenSnapshotPoints(TextDocumentSnapshot snapshot, SnapshotPoint snapshotPoint1, SnapshotPoint snapshotPoint2)
        {
            int length = SyntaxEditorUtilities.GetLengthBetweenSnapshotPoints(snapshotPoint1, snapshotPoint2);

            if (length == 0)
                return string.Empty;

            // The text is read from the lower of the two positions, so the order of the arguments
            // does not matter.
            return snapshot.GetText(SyntaxEditorUtilities.IsFirstSnapshotPointAfterSecondSnapshotPoint(snapshotPoint1, snapshotPoint2) ? snapshotPoint2.Position : snapshotPoint1.Position, length);
        }
        #endregion //GetTextBetweenSnapshotPoints

        #region GetLengthBetweenSnapshotPoints

        internal static int GetLengthBetweenSnapshotPoints(SnapshotPoint snapshotPoint1, SnapshotPoint snapshotPoint2)
        {
            return Math.Abs(snapshotPoint1.Position - snapshotPoint2.Position);
        }

        #endregion //GetLengthBetweenSnapshotPoints

        #region NewSnapshotPointFromOldSnapshotPointAddingCharacters
        internal static SnapshotPoint NewSnapshotPointFromOldSnapshotPointAddingCharacters(TextDocumentSnapshot snapshot, SnapshotPoint oldSnapshotPoint, int charactersToAdd)
        {
            return new SnapshotPoint(snapshot, oldSnapshotPoint.Position + charactersToAdd);
        }

        #endregion //NewSnapshotPointFromOldSnapshotPointAddingCharacters

        #region SnapshotPointFromTextLocationAddingLines

        internal static SnapshotPoint SnapshotPointFromTextLocationAddingLines(TextDocumentSnapshot snapshot, TextLocation location, int linesToAdd)
        {
            // The line index is clamped at 0 below and made valid above by
            // EnsureTextLocationIsValid. The character index is kept and clamped by the same call.
            TextLocation newTextLocation = SyntaxEditorUtilities.EnsureTextLocationIsValid(snapshot, new TextLocation(Math.Max(0, location.Line + linesToAdd), location.Character));

            return SnapshotPoint.FromTextLocation(newTextLocation, snapshot);
        }

        #endregion //SnapshotPointFromTextLocationAddingLines

        #region IsFirstTextLocationAfterSecondTextLocation

        internal static bool IsFirstTextLocationAfterSecondTextLocation(TextDocumentSnapshot snapshot, TextLocation location1, TextLocation location2)
        {
            SnapshotPoint snapshotPoint1 = SnapshotPoint.FromTextLocation(location1, snapshot);
            SnapshotPoint snapshotPoint2 = SnapshotPoint.FromTextLocation(location2, snapshot);

            return IsFirstSnapshotPointAfterSecondSnapshotPoint(snapshotPoint1, snapshotPoint2);
        }
        
        internal static bool IsFirstSnapshotPointAfterSecondSnapshotPoint(SnapshotPoint firstSnapshotPoint, SnapshotPoint secondSnapshotPoint)
        {
            // Equal positions count as not after.
            if (firstSnapshotPoint.Position > secondSnapshotPoint.Position)
                return true;

            return false;
        }

        #endregion //IsFirstTextLocationAfterSecondTextLocation

        #region GetString

		internal static string GetString(string name)
		{
			return global::SR.GetString(name);
		}
        internal static string GetString(string name, params object[] args)
        {
            return global::SR.GetString(name, args);
        }

        #endregion //GetString

        #region GetDocumentViewForElement

        internal static DocumentViewBase GetDocumentViewForElement(System.Windows.FrameworkElement element)
        {
            // Throws instead of returning null, so callers can use the view directly.
            Primitives.EditorDocumentViewPresenter documentViewPresenter = PresentationUtilities.GetVisualAncestor<Primitives.EditorDocumentViewPresenter>(element, null, null);
            if (documentViewPresenter == null)
                throw new System.InvalidOperationException(GetString("LE_EditorDocumentViewPresenterNotFound", element.GetType().Name));
            return documentViewPresenter.DocumentView;
        }

        #endregion GetDocumentViewForElement

        #region InsertTextHelper
        /// <summary>
        /// Inserts text and links the resulting undo unit to the caret position from before the
        /// edit, so undo puts the caret back there.
        /// </summary>
        internal static void InsertTextHelper(EditorDocumentView documentView, TextDocument document, SnapshotPoint caretSnapshotPoint, string text, int offset)
        {
            SnapshotPoint caretSnapshotPointOld = caretSnapshotPoint;

            // Both requests apply after the next layout, so they must be made before the edit
            // triggers that layout.
            documentView.VerifyLineWithCaretIsFullyInViewAfterNextLayout();
            documentView.MakeCaretPositionPreferredAfterNextLayout();

            bool insertSucceeded = document.Insert(offset, text);

            if (insertSucceeded)
            {
                TextDocumentUndoUnit topUndoUnit = document.UndoManager.TopUndoHistoryItem != null ?
                    document.UndoManager.TopUndoHistoryItem.Unit as TextDocumentUndoUnit :
                    null;

                // Only a unit with no ExecuteAction gets the callback. An existing callback is
                // left in place, so the first recorded caret is the one undo restores.
                if (topUndoUnit != null && topUndoUnit.ExecuteAction == null)
                {
                    UndoCallbackHelper undoCallbackHelper = new UndoCallbackHelper(caretSnapshotPointOld.GetTextLocation(), documentView);
                    topUndoUnit.ExecuteAction = undoCallbackHelper.OnUndoExecuted;
                }

                // Raised only when the insert succeeded and after the undo callback is attached.
                document.OnInsertReplaceCommitted(text, offset);
            }
        } 
        #endregion //InsertTextHelper

        #region LogDebuggerError
        internal static void LogDebuggerError(int level, string category, string message)
        {
            if (Debugger.IsAttached && Debugger.IsLogging())
                Debugger.Log(level, category, message);
        } 
        #endregion

        #region ReplaceTextHelper
        /// <summary>
        /// Replaces text the same way InsertTextHelper inserts it. The range is first widened so it
        /// never splits a token's trailing newline characters.
        /// </summary>
        internal static void ReplaceTextHelper(EditorDocumentView documentView, TextDocument document, SnapshotPoint caretSnapshotPoint, string text, int offset, int length)
        {
            // Make sure we're not asking to select characters that aren't there
            if (offset + length > documentView.CurrentSnapshot.Length)
            {
                // Trims the range to the document end. If nothing is left to replace, the method
                // returns without editing.
                length = documentView.CurrentSnapshot.Length - offset;

                if (length == 0)
                    return;
            }

            #region Make sure that we don't try to replace parts of tokens

            // Since we don't allow partial tokens to be selected (because of token exclusivity)
            // we also don't allow partial tokens to be replaced since this keep us from simulating
            // an insert operation
            // check at the start of the selection
            SnapshotLineInfo lineInfo = document.CurrentSnapshot.LineFromOffset(offset);
            int lineOffset = offset - lineInfo.OverallOffset;

            int offsetWithinToken;
            int tokenIndex;
            LexerToken lt = lineInfo.LineInfo.LineInfoInternal.GetTokenAtOffset(lineOffset, out offsetWithinToken, out tokenIndex);

            // If the token at the start of the selection has newlines, decrement the selection offset.
            // (we only have to do this once since we can't end up with a token that has more than one
            // trailing newline char)
            if (lt.NewLineCharCount != 0)
            {
                int tokenEnd = lineInfo.OverallOffset + offsetWithinToken + lt.Length;
                int newlinePosition = tokenEnd - lt.NewLineCharCount;

                // If the offset is between the newline chars then expand the selection.
                if (newlinePosition < offset && offset < tokenEnd)
                {
                    offset--;
                    length++;
                }
            }

            // now re-evaluate the whole selection and make sure that we don't end up with tokens 
            // that end with a variable number of newlines (which they are supposed to only have 0 or 1)
            int totalOffset = offset + length;
            lineInfo = document.CurrentSnapshot.LineFromOffset(totalOffset);
            lineOffset = totalOffset - lineInfo.OverallOffset;

            lt = lineInfo.LineInfo.LineInfoInternal.GetTokenAtOffset(lineOffset, out offsetWithinToken, out tokenIndex);
            if (lt.NewLineCharCount != 0)
            {
                int tokenEnd = lineInfo.OverallOffset + offsetWithinToken + lt.Length;
                int newlinePosition = tokenEnd - lt.NewLineCharCount;

                // The end gets the same treatment: it is extended one character at a time until it
                // is no longer inside the token's newline characters.
                for (; newlinePosition < totalOffset && totalOffset < tokenEnd; totalOffset++)
                    length++;
            }
            #endregion //Make sure that we don't try to replace parts of tokens

            SnapshotPoint caretSnapshotPointOld = caretSnapshotPoint;

            documentView.VerifyLineWithCaretIsFullyInViewAfterNextLayout();
            documentView.MakeCaretPositionPreferredAfterNextLayout();

            // Uses the adjusted offset and length, not the caller's.
            bool replaceSucceeded = document.Replace(text, offset, length);

            if (replaceSucceeded)
            {
                TextDocumentUndoUnit topUndoUnit = document.UndoManager.TopUndoHistoryItem.Unit as TextDocumentUndoUnit;
                if (topUndoUnit != null && topUndoUnit.ExecuteAction == null)
                {
                    UndoCallbackHelper undoCallbackHelper = new UndoCallbackHelper(caretSnapshotPointOld.GetTextLocation(), documentView);
                    topUndoUnit.ExecuteAction = undoCallbackHelper.OnUndoExecuted;
                }

                document.OnInsertReplaceCommitted(text, offset);
            }
        } 
        #endregion //ReplaceTextHelper

        #region GetNonNanSize

        /// <summary>
        /// Returns preferredSize unless any part of preferredSize is Nan or Infinity then it returns defaultSize. Default size cannot be infinity or NaN. 
        /// Will throw ArgumentException if any member of defaultSize is infinity or NaN.
        /// </summary>
        /// <param name="preferredSize">Size object that is preferred to actual size</param>
        /// <param name="defaultSize">Size object used when preferredSize is Nan or Infinity. Must not be infinity or NaN</param>
        /// <returns>Size with no members being NaN or Infinity</returns>
        internal static System.Windows.Size GetNonNanSize(System.Windows.Size preferredSize, System.Windows.Size defaultSize)
        {
            Infragistics.CoreUtilities.ValidateIsNotInfinity(defaultSize.Width);
            Infragistics.CoreUtilities.ValidateIsNotNan(defaultSize.Width);
            Infragistics.CoreUtilities.ValidateIsNotInfinity(defaultSize.Height);
            Infragistics.CoreUtilities.ValidateIsNotNan(defaultSize.Height);

            double width = 0;
            double height = 0;

            // Width and height fall back to the default each on their own, so a preferredSize with
            // one bad dimension keeps its good one.
            if (double.IsNaN(preferredSize.Width) || double.IsInfinity(preferredSize.Width))
            {
                width = defaultSize.Width;
            }
            else
            {
                width = preferredSize.Width;
            }
            if (double.IsNaN(preferredSize.Height) || double.IsInfinity(preferredSize.Height))
            {
                height = defaultSize.Height;
            }
            else
            {
                height = preferredSize.Height;
            }

            return new System.Windows.Size(width, height);
        }

        #endregion //GetNonNanSize

        #region EnsureSnapshotPointIsValid
        /// <summary>
        /// Clamps the position to [0, snapshot length] on the same snapshot. For example, -3
        /// becomes 0.
        /// </summary>
        internal static SnapshotPoint EnsureSnapshotPointIsValid(SnapshotPoint snapshotPoint)
        {
            int position = snapshotPoint.Position;

            if (position < 0)
                position = 0;
            else if (position > snapshotPoint.Snapshot.Length)
                position = snapshotPoint.Snapshot.Length;

            return new SnapshotPoint(snapshotPoint.Snapshot, position);
        } 
        #endregion //EnsureSnapshotPointIsValid

        #region GetDisplayColumnFromTextLocation

        /// <summary>
        /// Returns a 1-based display column with tabs expanded. Only the characters before the
        /// (validated) character index are counted.
        /// </summary>
        internal static int GetDisplayColumnFromTextLocation(TextDocumentSnapshot snapshot, TextLocation textLocation, int tabSize)
        {
            #region Fix Text Location

            // Make sure the char index has been fixed ahead of time
            TextLocation textLocationFixed = SyntaxEditorUtilities.EnsureTextLocationIsValid(snapshot, textLocation);

            #endregion //Fix Text Location

            #region Display column with tabs expanded

            SnapshotLineInfo snapshotLineInfo = snapshot.LineFromIndex(textLocationFixed.Line);
            string strLineText = snapshotLineInfo.GetText(false);
            int displayColumn = 1;

            for (int i = 0; i < strLineText.Length; i++)
            {
                if (i >= textLocationFixed.Character)
                    break;

                char ch = strLineText[i];
                if (ch != '\t')
                {
                    displayColumn++;
                }
                else
                {
                    // A tab jumps to the next tab stop. For example, with tabSize 4, column 1
                    // becomes 1 + 4 = 5.
                    displayColumn += tabSize - (displayColumn - 1) % tabSize;
                }
            }

            return displayColumn;

            #endregion //Display column with tabs expanded
        }

        #endregion //GetDisplayColumnFromTextLocation

        #region ContainsOnlyNewLineChars
        /// <summary>
        /// True for a token made only of newline characters. A zero-length token with no newlines
        /// also returns true.
        /// </summary>
        public static bool ContainsOnlyNewLineChars(this Token token)
        {
            return token.LexerToken.NewLineCharCount == token.Length;
        } 
        #endregion //ContainsOnlyNewLineChars
    }
}
