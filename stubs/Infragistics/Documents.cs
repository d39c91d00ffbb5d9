// Stand-in for the Infragistics text document model (Infragistics.Documents and its .Lexing/.Parsing/.Tagging
// namespaces) that 016 reads: plain data types, no lexer behind them.
using System;
using System.Windows.Media;

namespace Infragistics.Documents
{
    public struct TextLocation
    {
        public TextLocation(int line, int character) { Line = line; Character = character; }
        public int Line { get; }
        public int Character { get; }
    }

    public struct TextSpan
    {
        public TextSpan(int start, int length) { Start = start; Length = length; }
        public int Start { get; }
        public int Length { get; }
        public int End { get { return Start + Length; } }
    }

    public struct SnapshotSpan
    {
        public int Start { get; }
        public int Length { get; }
        public int End { get { return Start + Length; } }
        public TextSpan TextSpan { get { return new TextSpan(Start, Length); } }
    }

    public struct SnapshotPoint
    {
        public SnapshotPoint(TextDocumentSnapshot snapshot, int position) { Snapshot = snapshot; Position = position; }
        public TextDocumentSnapshot Snapshot { get; }
        public int Position { get; }
        public TextLocation GetTextLocation() { return Snapshot.LocationFromOffset(Position); }
        public static SnapshotPoint FromTextLocation(TextLocation location, TextDocumentSnapshot snapshot) { return new SnapshotPoint(snapshot, snapshot.OffsetFromLocation(location)); }
    }

    public class LineInfoInternal
    {
        public Lexing.LexerToken GetTokenAtOffset(int offset, out int offsetWithinToken, out int tokenIndex)
        {
            offsetWithinToken = 0;
            tokenIndex = 0;
            return new Lexing.LexerToken();
        }
    }

    public class LineInfo
    {
        public LineInfoInternal LineInfoInternal { get; } = new LineInfoInternal();
    }

    public struct SnapshotLineInfo
    {
        public int LineIndex { get; set; }
        public int OverallOffset { get; set; }
        public int Length { get; set; }
        public int TextLength { get; set; }
        public int TokenCount { get; set; }
        public LineInfo LineInfo { get; set; }
        public int GetIndent() { return 0; }
        public string GetText(bool includeNewLine) { return string.Empty; }
        public Token GetTokenAtIndex(int index, bool includeNewLine) { return new Token(); }
        public static bool operator ==(SnapshotLineInfo a, SnapshotLineInfo b) { return a.LineIndex == b.LineIndex && a.OverallOffset == b.OverallOffset; }
        public static bool operator !=(SnapshotLineInfo a, SnapshotLineInfo b) { return !(a == b); }
    }

    public struct TokenWord
    {
        public int RelativeOffset { get; set; }
        public int Length { get; set; }
    }

    public struct Word
    {
        public SnapshotSpan Span { get; set; }
    }

    public struct Token
    {
        public Lexing.LexerToken LexerToken { get; set; }
        public Lexing.TerminalSymbol TerminalSymbol { get; set; }
        public int OverallOffset { get; set; }
        public int Length { get; set; }
        public int OverallEnd { get { return OverallOffset + Length; } }
        public TextSpan Span { get { return new TextSpan(OverallOffset, Length); } }
        public bool HasWords { get { return false; } }
        public TokenWord[] GetWords() { return new TokenWord[0]; }
    }

    public enum TokenScanType { Next, Previous, CurrentOrNextThenCurrent, CurrentOrPreviousThenCurrent }
    public enum WordScanType { Next, Previous }
    public enum LineScanType { Previous }

    public class TextDocumentSnapshotScanner
    {
        public TextDocumentSnapshotScanner(TextDocumentSnapshot snapshot) { Snapshot = snapshot; }
        public TextDocumentSnapshot Snapshot { get; }
        public int CurrentOffset { get; set; }
        public SnapshotLineInfo CurrentLine { get { return Snapshot.LineFromOffset(CurrentOffset); } }
        public Token CurrentToken { get { return new Token { OverallOffset = CurrentOffset }; } }
        public Word? CurrentWord { get { return null; } }
        /// <summary>
        /// The peek methods always give null and the seek methods leave CurrentOffset as it is, so
        /// a scan finds no token or word here; the real scanner moves through the lexed tokens.
        /// </summary>
        public Token? PeekNextToken(Func<Token, bool> filter) { return null; }
        public Token? PeekPreviousToken(Func<Token, bool> filter) { return null; }
        public Word? PeekNextWord() { return null; }
        public Word? PeekPreviousWord() { return null; }
        public void SeekToLine(LineScanType scanType) { }
        public void SeekToToken(TokenScanType scanType, Func<Token, bool> filter) { }
        public void SeekToWord(WordScanType scanType) { }
    }

    public class TextDocumentSnapshot
    {
        public int Length { get; set; }
        public int LineCount { get; set; }
        public TextDocumentSnapshotScanner CreateScanner(bool includeWords) { return new TextDocumentSnapshotScanner(this); }
        /// <summary>
        /// Always gives the empty string here, whereas the real snapshot returns the document text
        /// in that range.
        /// </summary>
        public string GetText(int offset, int length) { return string.Empty; }
        public SnapshotLineInfo LineFromIndex(int lineIndex) { return new SnapshotLineInfo { LineIndex = lineIndex, LineInfo = new LineInfo() }; }
        public SnapshotLineInfo LineFromOffset(int offset) { return new SnapshotLineInfo { LineInfo = new LineInfo() }; }
        public TextLocation LocationFromOffset(int offset) { return new TextLocation(0, offset); }
        public int OffsetFromLocation(TextLocation location) { return location.Character; }
    }

    public class UndoHistoryItem
    {
        public object Unit { get; set; }
    }

    public class TextDocumentUndoManager
    {
        public UndoHistoryItem TopUndoHistoryItem { get; set; }
    }

    public class TextDocumentUndoUnit
    {
        public Action ExecuteAction { get; set; }
    }

    public class TextDocument
    {
        public TextDocumentSnapshot CurrentSnapshot { get; } = new TextDocumentSnapshot();
        public TextDocumentUndoManager UndoManager { get; } = new TextDocumentUndoManager();
        /// <summary>
        /// Insert and Replace change nothing and always return false here, where the real document
        /// edits its text.
        /// </summary>
        public bool Insert(int offset, string text) { return false; }
        public bool Replace(string text, int offset, int length) { return false; }
        public void OnInsertReplaceCommitted(string text, int offset) { }
    }
}

namespace Infragistics.Documents.Lexing
{
    public class LexerToken
    {
        public int Length { get; set; }
        public int NewLineCharCount { get; set; }
    }

    public class TerminalSymbol
    {
        public Parsing.LanguageElement LanguageElement { get; set; }
    }
}

namespace Infragistics.Documents.Parsing
{
    public enum LanguageElement { WhiteSpace, OpenChevron, CloseChevron, Function, OpenBracket, CloseBracket, Operator, OpenBrace, CloseBrace }
}

namespace Infragistics.Documents.Tagging
{
    public class ClassificationType
    {
    }

    public class ClassificationAppearanceMap
    {
    }

    public class ClassificationTag
    {
        public ClassificationTag(ClassificationType classificationType) { }
    }
}
