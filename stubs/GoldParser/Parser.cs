// Stand-in for the GOLD Parser engine (namespace GOLD, the .NET engine of the GOLD Parsing System): the members the
// calculator and the syntax-error helper call. It reads an Enhanced Grammar Table (.egt, version 5.0) and runs its
// DFA tokenizer and LALR parser; lexical groups are kept to the simple case (no nesting).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GOLD
{
    /// <summary>What a call to <see cref="Parser.Parse"/> tells.</summary>
    public enum ParseMessage
    {
        TokenRead = 0,
        Reduction = 1,
        Accept = 2,
        NotLoadedError = 3,
        LexicalError = 4,
        SyntaxError = 5,
        GroupError = 6,
        InternalError = 7,
    }

    /// <summary>Kinds of symbol of a grammar.</summary>
    public enum SymbolType
    {
        Nonterminal = 0,
        Content = 1,
        Noise = 2,
        End = 3,
        GroupStart = 4,
        GroupEnd = 5,
        Error = 7,
    }

    /// <summary>A line and column in the text read (both from zero).</summary>
    public class Position
    {
        /// <summary>A position.</summary>
        public Position(int line, int column)
        {
            Line = line;
            Column = column;
        }

        /// <summary>The line, from zero.</summary>
        public int Line { get; private set; }

        /// <summary>The column, from zero.</summary>
        public int Column { get; private set; }
    }

    /// <summary>A symbol of the grammar.</summary>
    public class Symbol
    {
        internal Symbol(string name, SymbolType type, int index)
        {
            Name = name;
            Type = type;
            Index = index;
        }

        /// <summary>The symbol's name.</summary>
        public string Name { get; private set; }

        /// <summary>The symbol's kind.</summary>
        public SymbolType Type { get; private set; }

        internal int Index { get; private set; }

        internal Group Group { get; set; }
    }

    /// <summary>A rule of the grammar.</summary>
    public class Production
    {
        private readonly int _index;

        internal Production(Symbol head, int index, List<Symbol> handle)
        {
            Head = head;
            _index = index;
            Handle = handle;
        }

        /// <summary>The symbol the rule makes.</summary>
        public Symbol Head { get; private set; }

        internal List<Symbol> Handle { get; private set; }

        /// <summary>The rule's index in the grammar's rule table.</summary>
        public int TableIndex()
        {
            return _index;
        }
    }

    /// <summary>A symbol read or made, with its data (text, or a reduction).</summary>
    public class Token
    {
        private readonly Position _position;

        internal Token(Symbol parent, object data, Position position)
        {
            Parent = parent;
            Data = data;
            _position = position;
        }

        /// <summary>The symbol.</summary>
        public Symbol Parent { get; internal set; }

        /// <summary>The text read, or the <see cref="Reduction"/> made.</summary>
        public object Data { get; set; }

        internal int State { get; set; }

        /// <summary>Where the token starts in the text.</summary>
        public Position Position()
        {
            return _position;
        }
    }

    /// <summary>Tokens in order.</summary>
    public class TokenList : List<Token>
    {
    }

    /// <summary>The tokens a rule was reduced from; <see cref="Tag"/> holds what the caller makes of them.</summary>
    public class Reduction : TokenList
    {
        internal Reduction(Production parent)
        {
            Parent = parent;
        }

        /// <summary>The rule reduced.</summary>
        public Production Parent { get; private set; }

        /// <summary>The caller's value for the reduction.</summary>
        public object Tag { get; set; }
    }

    /// <summary>A lexical group (such as a comment) read as one token.</summary>
    internal class Group
    {
        public Symbol Container;
        public Symbol Start;
        public Symbol End;
        public bool AdvanceByCharacter;
        public bool EndingClosed;
    }

    /// <summary>The LALR parser and DFA tokenizer driven by the tables of an .egt file.</summary>
    public class Parser
    {
        private const int ActionShift = 1;
        private const int ActionReduce = 2;
        private const int ActionGoto = 3;
        private const int ActionAccept = 4;

        private readonly List<Symbol> _symbols = new List<Symbol>();
        private readonly List<Production> _productions = new List<Production>();
        private readonly List<int[]> _charSets = new List<int[]>();
        private readonly List<DfaState> _dfa = new List<DfaState>();
        private readonly List<Dictionary<int, int[]>> _lalr = new List<Dictionary<int, int[]>>();
        private int _dfaInitial;
        private int _lalrInitial;
        private bool _loaded;

        private readonly Stack<Token> _stack = new Stack<Token>();
        private readonly Stack<Token> _input = new Stack<Token>();
        private string _text = string.Empty;
        private int _offset;
        private int _line;
        private int _column;
        private int _currentState;
        private bool _haveReduction;

        private class DfaState
        {
            public int Accept = -1;
            public readonly List<int[]> Edges = new List<int[]>();
        }

        /// <summary>Whether a rule with one nonterminal only is passed over instead of reduced.</summary>
        public bool TrimReductions { get; set; }

        /// <summary>The last reduction made (after <see cref="ParseMessage.Reduction"/>), or the whole program's (after
        /// <see cref="ParseMessage.Accept"/>).</summary>
        public object CurrentReduction
        {
            get
            {
                if (!_haveReduction || _stack.Count == 0)
                    return null;
                return _stack.Peek().Data;
            }
            set
            {
                if (_haveReduction && _stack.Count > 0)
                    _stack.Peek().Data = value;
            }
        }

        /// <summary>Loads the tables of an .egt (version 5.0) file.</summary>
        public bool LoadTables(BinaryReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _symbols.Clear();
            _productions.Clear();
            _charSets.Clear();
            _dfa.Clear();
            _lalr.Clear();
            string header = ReadString(reader);
            // Only v5 tables are accepted here, and any other header throws, unlike the GOLD
            // engine, which also loads the older v1.0 .cgt tables.
            if (!header.StartsWith("GOLD Parser Tables/v5", StringComparison.Ordinal))
                throw new InvalidDataException("Not an Enhanced Grammar Table (v5.0): " + header);
            var productions = new List<int[]>();
            var groups = new List<int[]>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                List<object> entries = ReadRecord(reader);
                char kind = (char)(byte)entries[0];
                // Record kinds not listed, such as properties and table counts, are skipped. The
                // group record's list of nested groups is not read, so groups never nest in this
                // stub, unlike the GOLD engine.
                switch (kind)
                {
                    case 'c':
                        {
                            int count = (int)entries[3];
                            var ranges = new int[count * 2];
                            for (int i = 0; i < count * 2; i++)
                                ranges[i] = (int)entries[5 + i];
                            SetAt(_charSets, (int)entries[1], ranges);
                            break;
                        }
                    case 'S':
                        SetAt(_symbols, (int)entries[1], new Symbol((string)entries[2], (SymbolType)(int)entries[3], (int)entries[1]));
                        break;
                    case 'g':
                        groups.Add(new[] { (int)entries[3], (int)entries[4], (int)entries[5], (int)entries[6], (int)entries[7] });
                        break;
                    case 'R':
                        {
                            var handle = new int[entries.Count - 4];
                            for (int i = 4; i < entries.Count; i++)
                                handle[i - 4] = (int)entries[i];
                            var production = new int[handle.Length + 2];
                            production[0] = (int)entries[1];
                            production[1] = (int)entries[2];
                            handle.CopyTo(production, 2);
                            productions.Add(production);
                            break;
                        }
                    case 'I':
                        _dfaInitial = (int)entries[1];
                        _lalrInitial = (int)entries[2];
                        break;
                    case 'D':
                        {
                            var state = new DfaState();
                            if ((bool)entries[2])
                                state.Accept = (int)entries[3];
                            for (int i = 5; i + 1 < entries.Count; i += 3)
                                state.Edges.Add(new[] { (int)entries[i], (int)entries[i + 1] });
                            SetAt(_dfa, (int)entries[1], state);
                            break;
                        }
                    case 'L':
                        {
                            var actions = new Dictionary<int, int[]>();
                            for (int i = 3; i + 2 < entries.Count; i += 4)
                                actions[(int)entries[i]] = new[] { (int)entries[i + 1], (int)entries[i + 2] };
                            SetAt(_lalr, (int)entries[1], actions);
                            break;
                        }
                }
            }
            foreach (int[] production in productions)
            {
                var handle = new List<Symbol>();
                for (int i = 2; i < production.Length; i++)
                    handle.Add(_symbols[production[i]]);
                SetAt(_productions, production[0], new Production(_symbols[production[1]], production[0], handle));
            }
            foreach (int[] g in groups)
            {
                // AdvanceByCharacter is stored but never read: ReadGroup always moves one
                // character at a time, while the GOLD engine advances by whole tokens when a
                // group's advance mode is token.
                var group = new Group { Container = _symbols[g[0]], Start = _symbols[g[1]], End = _symbols[g[2]], AdvanceByCharacter = g[3] == 1, EndingClosed = g[4] == 1 };
                group.Start.Group = group;
            }
            _loaded = true;
            Restart();
            return true;
        }

        /// <summary>Starts over: empties the stacks and the text.</summary>
        public void Restart()
        {
            _stack.Clear();
            _input.Clear();
            _text = string.Empty;
            _offset = _line = _column = 0;
            _haveReduction = false;
            _currentState = _lalrInitial;
            _stack.Push(new Token(null, null, new Position(0, 0)) { State = _lalrInitial });
        }

        /// <summary>Reads the text to parse.</summary>
        public bool Open(TextReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            Restart();
            _text = reader.ReadToEnd();
            return true;
        }

        /// <summary>Goes on until there is something to tell.</summary>
        public ParseMessage Parse()
        {
            if (!_loaded)
                return ParseMessage.NotLoadedError;
            while (true)
            {
                if (_input.Count == 0)
                {
                    _input.Push(ProduceToken());
                    return ParseMessage.TokenRead;
                }
                Token read = _input.Peek();
                switch (read.Parent.Type)
                {
                    case SymbolType.Noise:
                        _input.Pop();
                        continue;
                    case SymbolType.Error:
                        return ParseMessage.LexicalError;
                    case SymbolType.GroupStart:
                    case SymbolType.GroupEnd:
                        return ParseMessage.GroupError;
                }
                Dictionary<int, int[]> actions = _lalr[_currentState];
                int[] action;
                if (!actions.TryGetValue(read.Parent.Index, out action))
                    return ParseMessage.SyntaxError;
                _haveReduction = false;
                switch (action[0])
                {
                    case ActionAccept:
                        _haveReduction = true;
                        return ParseMessage.Accept;
                    case ActionShift:
                        _currentState = action[1];
                        read.State = _currentState;
                        _stack.Push(_input.Pop());
                        continue;
                    case ActionReduce:
                        {
                            Production production = _productions[action[1]];
                            Token head;
                            bool trimmed = TrimReductions && production.Handle.Count == 1 && production.Handle[0].Type == SymbolType.Nonterminal;
                            if (trimmed)
                            {
                                head = _stack.Pop();
                                head.Parent = production.Head;
                            }
                            else
                            {
                                var reduction = new Reduction(production);
                                var popped = new Token[production.Handle.Count];
                                for (int i = popped.Length - 1; i >= 0; i--)
                                    popped[i] = _stack.Pop();
                                reduction.AddRange(popped);
                                head = new Token(production.Head, reduction, popped.Length > 0 ? popped[0].Position() : new Position(_line, _column));
                            }
                            int[] jump;
                            if (!_lalr[_stack.Peek().State].TryGetValue(production.Head.Index, out jump) || jump[0] != ActionGoto)
                                return ParseMessage.InternalError;
                            _currentState = jump[1];
                            head.State = _currentState;
                            _stack.Push(head);
                            if (!trimmed)
                            {
                                _haveReduction = true;
                                return ParseMessage.Reduction;
                            }
                            continue;
                        }
                    default:
                        return ParseMessage.InternalError;
                }
            }
        }

        /// <summary>The next token of the text: the longest the DFA accepts, a group read whole, the end, or an error.</summary>
        private Token ProduceToken()
        {
            var position = new Position(_line, _column);
            if (_offset >= _text.Length)
                return new Token(FindSymbol(SymbolType.End), string.Empty, position);
            int state = _dfaInitial;
            int acceptSymbol = -1;
            int acceptLength = 0;
            for (int length = 0; _offset + length <= _text.Length; length++)
            {
                if (_dfa[state].Accept >= 0)
                {
                    acceptSymbol = _dfa[state].Accept;
                    acceptLength = length;
                }
                if (_offset + length == _text.Length)
                    break;
                int next = NextState(state, _text[_offset + length]);
                if (next < 0)
                    break;
                state = next;
            }
            if (acceptSymbol < 0)
            {
                Token error = new Token(FindSymbol(SymbolType.Error), _text.Substring(_offset, 1), position);
                Consume(1);
                return error;
            }
            Symbol symbol = _symbols[acceptSymbol];
            if (symbol.Type == SymbolType.GroupStart && symbol.Group != null)
                return ReadGroup(symbol.Group, acceptLength, position);
            Token token = new Token(symbol, _text.Substring(_offset, acceptLength), position);
            Consume(acceptLength);
            return token;
        }

        /// <summary>Reads a group from its start to its end symbol (kept when the ending is closed).</summary>
        private Token ReadGroup(Group group, int startLength, Position position)
        {
            int start = _offset;
            int length = startLength;
            string end = group.End.Name;
            bool endIsNewLine = group.End.Type == SymbolType.End || string.Equals(end, "NewLine", StringComparison.OrdinalIgnoreCase);
            while (start + length < _text.Length)
            {
                // The end is found by matching the end symbol's name as literal text, or any line
                // break for a newline end. The GOLD engine runs the DFA instead, so here an end
                // symbol whose name differs from its text is never found.
                if (endIsNewLine ? (_text[start + length] == '\n' || _text[start + length] == '\r')
                                 : string.CompareOrdinal(_text, start + length, end, 0, end.Length) == 0)
                {
                    if (group.EndingClosed && !endIsNewLine)
                        length += end.Length;
                    Token token = new Token(group.Container, _text.Substring(start, length), position);
                    Consume(length);
                    return token;
                }
                length++;
            }
            if (endIsNewLine)
            {
                Token token = new Token(group.Container, _text.Substring(start, length), position);
                Consume(length);
                return token;
            }
            Consume(length);
            return new Token(FindSymbol(SymbolType.GroupEnd) ?? group.End, _text.Substring(start, length), position);
        }

        private int NextState(int state, char c)
        {
            foreach (int[] edge in _dfa[state].Edges)
            {
                int[] ranges = _charSets[edge[0]];
                for (int i = 0; i < ranges.Length; i += 2)
                {
                    if (c >= ranges[i] && c <= ranges[i + 1])
                        return edge[1];
                }
            }
            return -1;
        }

        private void Consume(int length)
        {
            for (int i = 0; i < length && _offset < _text.Length; i++, _offset++)
            {
                if (_text[_offset] == '\n')
                {
                    _line++;
                    _column = 0;
                }
                else if (_text[_offset] != '\r')
                {
                    _column++;
                }
            }
        }

        private Symbol FindSymbol(SymbolType type)
        {
            foreach (Symbol symbol in _symbols)
            {
                if (symbol != null && symbol.Type == type)
                    return symbol;
            }
            return null;
        }

        private static void SetAt<T>(List<T> list, int index, T value)
        {
            while (list.Count <= index)
                list.Add(default(T));
            list[index] = value;
        }

        /// <summary>One record: 'M', the number of entries, then the entries (empty, byte, boolean, integer, string).</summary>
        private static List<object> ReadRecord(BinaryReader reader)
        {
            byte kind = reader.ReadByte();
            if (kind != (byte)'M')
                throw new InvalidDataException("Unknown record kind in the grammar table.");
            int count = reader.ReadUInt16();
            var entries = new List<object>(count);
            for (int i = 0; i < count; i++)
            {
                char type = (char)reader.ReadByte();
                switch (type)
                {
                    case 'E':
                        entries.Add(null);
                        break;
                    case 'b':
                        entries.Add(reader.ReadByte());
                        break;
                    case 'B':
                        entries.Add(reader.ReadByte() == 1);
                        break;
                    case 'I':
                        entries.Add((int)reader.ReadUInt16());
                        break;
                    case 'S':
                        entries.Add(ReadString(reader));
                        break;
                    default:
                        throw new InvalidDataException("Unknown entry type in the grammar table.");
                }
            }
            return entries;
        }

        /// <summary>A UTF-16 string ended by a zero character.</summary>
        private static string ReadString(BinaryReader reader)
        {
            var text = new StringBuilder();
            for (int c = reader.ReadUInt16(); c != 0; c = reader.ReadUInt16())
                text.Append((char)c);
            return text.ToString();
        }
    }
}
