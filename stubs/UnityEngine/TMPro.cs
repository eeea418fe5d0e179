// Stand-in for TextMesh Pro (namespace TMPro). Text objects keep what is set; their textInfo is a plain layout of
// the parsed text in the object's rect: rich-text tags stripped (<link=...> recorded), each character fontSize/2 wide,
// lines 1.2 * fontSize high, words wrapped at the rect's width, aligned as asked. The link and word finders test
// the pointer against that layout.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    [Flags]
    public enum FontStyles
    {
        Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32,
        Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512
    }

    public enum TextAlignmentOptions
    {
        TopLeft = 257, Top = 258, TopRight = 260, TopJustified = 264, TopFlush = 272, TopGeoAligned = 288,
        Left = 513, Center = 514, Right = 516, Justified = 520, Flush = 528, CenterGeoAligned = 544,
        BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, BottomJustified = 1032, BottomFlush = 1040, BottomGeoAligned = 1056,
        BaselineLeft = 2049, Baseline = 2050, BaselineRight = 2052, BaselineJustified = 2056, BaselineFlush = 2064, BaselineGeoAligned = 2080,
        MidlineLeft = 4097, Midline = 4098, MidlineRight = 4100, MidlineJustified = 4104, MidlineFlush = 4112, MidlineGeoAligned = 4128,
        CaplineLeft = 8193, Capline = 8194, CaplineRight = 8196, CaplineJustified = 8200, CaplineFlush = 8208, CaplineGeoAligned = 8224,
        Converted = 65535
    }

    public enum HorizontalAlignmentOptions { Left = 1, Center = 2, Right = 4, Justified = 8, Flush = 16, Geometry = 32 }
    public enum VerticalAlignmentOptions { Top = 256, Middle = 512, Bottom = 1024, Baseline = 2048, Geometry = 4096, Capline = 8192 }
    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5, Linked = 6 }
    public enum TextRenderFlags { DontRender = 0, Render = 255 }

    [Flags]
    public enum TMP_VertexDataUpdateFlags { None = 0, Vertices = 1, Uv0 = 2, Uv2 = 4, Uv4 = 8, Colors32 = 16, All = 255 }

    public partial class TMP_FontAsset
    {
    }

    public partial struct TMP_CharacterInfo
    {
        public char character;
        public int index;
        public int stringLength;
        public bool isVisible;
        public int lineNumber;
        public int pageNumber;
        public int vertexIndex;
        public int materialReferenceIndex;
        public float pointSize;
        public float scale;
        public float origin;
        public float xAdvance;
        public float ascender;
        public float baseLine;
        public float descender;
        public Vector3 topLeft;
        public Vector3 topRight;
        public Vector3 bottomLeft;
        public Vector3 bottomRight;
        public Color32 color;
        public FontStyles style;
    }

    public partial struct TMP_LinkInfo
    {
        public TMP_Text textComponent;
        public int hashCode;
        public int linkIdFirstCharacterIndex;
        public int linkIdLength;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        internal string linkId;

        public string GetLinkID() => linkId ?? string.Empty;

        public string GetLinkText()
        {
            StringBuilder s = new StringBuilder();
            TMP_TextInfo info = textComponent != null ? textComponent.textInfo : null;
            for (int i = linkTextfirstCharacterIndex; info != null && i < linkTextfirstCharacterIndex + linkTextLength && i < info.characterCount; i++)
            {
                s.Append(info.characterInfo[i].character);
            }
            return s.ToString();
        }
    }

    public struct TMP_WordInfo
    {
        public TMP_Text textComponent;
        public int id;
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public int characterCount;

        public string GetWord()
        {
            StringBuilder s = new StringBuilder();
            TMP_TextInfo info = textComponent != null ? textComponent.textInfo : null;
            for (int i = firstCharacterIndex; info != null && i <= lastCharacterIndex && i < info.characterCount; i++)
            {
                s.Append(info.characterInfo[i].character);
            }
            return s.ToString();
        }
    }

    public struct TMP_LineInfo
    {
        public int characterCount;
        public int visibleCharacterCount;
        public int spaceCount;
        public int wordCount;
        public int firstCharacterIndex;
        public int firstVisibleCharacterIndex;
        public int lastCharacterIndex;
        public int lastVisibleCharacterIndex;
        public float length;
        public float lineHeight;
        public float ascender;
        public float baseline;
        public float descender;
        public float width;
        public TextAlignmentOptions alignment;
    }

    public struct TMP_MeshInfo
    {
        public Mesh mesh;
        public int vertexCount;
        public Vector3[] vertices;
        public Vector3[] normals;
        public Vector2[] uvs0;
        public Vector2[] uvs2;
        public Color32[] colors32;
        public int[] triangles;
    }

    public partial class TMP_TextInfo
    {
        public TMP_Text textComponent;
        public int characterCount;
        public int spriteCount;
        public int spaceCount;
        public int wordCount;
        public int linkCount;
        public int lineCount;
        public int pageCount;
        public int materialCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_WordInfo[] wordInfo = new TMP_WordInfo[0];
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];

        public TMP_TextInfo()
        {
        }

        public TMP_TextInfo(TMP_Text textComponent)
        {
            this.textComponent = textComponent;
        }

        public void Clear()
        {
            characterCount = spaceCount = wordCount = linkCount = lineCount = pageCount = spriteCount = 0;
        }
    }

    public abstract partial class TMP_Text
    {
        static readonly HashSet<string> KnownTags = new HashSet<string>
        {
            "b", "i", "u", "s", "color", "link", "size", "alpha", "mark", "sup", "sub", "font", "align", "br", "line-height",
            "nobr", "noparse", "cspace", "voffset", "indent", "line-indent", "margin", "margin-left", "margin-right",
            "material", "style", "lowercase", "uppercase", "allcaps", "smallcaps", "width", "pos", "space", "rotate",
            "gradient", "font-weight", "mspace", "page", "strikethrough", "underline", "sprite"
        };

        string m_text = string.Empty;
        float m_fontSize = 36f;
        float m_fontSizeMin = 18f;
        float m_fontSizeMax = 72f;
        bool m_enableAutoSizing;
        FontStyles m_fontStyle = FontStyles.Normal;
        TextAlignmentOptions m_alignment = TextAlignmentOptions.TopLeft;
        Vector4 m_margin;
        bool m_enableWordWrapping = true;
        bool m_isRichText = true;
        int m_maxVisibleCharacters = 99999;
        float m_characterSpacing;
        float m_lineSpacing;
        TMP_FontAsset m_fontAsset;
        TMP_TextInfo m_textInfo;
        Mesh m_mesh;
        int m_meshOwner;
        bool m_layoutDirty = true;
        Vector2 m_layoutSize;
        float m_renderedWidth;
        float m_renderedHeight;
        float m_preferredWidth;
        float m_preferredHeight;
        bool m_isTextOverflowing;

        /// <summary>
        /// The fields from here to fontSharedMaterial are only stored, and the layout never reads
        /// them. So overflow modes, word and paragraph spacing, right-to-left order, outline and
        /// the visible word and line limits have no effect in this stub, whereas TMP applies them
        /// when it builds the text.
        /// </summary>
        public TextRenderFlags renderMode = TextRenderFlags.Render;
        public TextOverflowModes overflowMode = TextOverflowModes.Overflow;
        public bool autoSizeTextContainer;
        public bool isRightToLeftText;
        public float wordSpacing;
        public float paragraphSpacing;
        public Color32 faceColor = new Color32(255, 255, 255, 255);
        public Color32 outlineColor = new Color32(0, 0, 0, 255);
        public float outlineWidth;
        public int maxVisibleWords = 99999;
        public int maxVisibleLines = 99999;
        public Material fontSharedMaterial;

        void Dirty()
        {
            m_layoutDirty = true;
        }

        public override void SetVerticesDirty()
        {
            Dirty();
        }

        public virtual string text
        {
            get => m_text;
            set
            {
                m_text = value ?? string.Empty;
                Dirty();
            }
        }

        public void SetText(string sourceText)
        {
            text = sourceText;
        }

        public void SetText(string sourceText, bool syncTextInputBox)
        {
            text = sourceText;
        }

        public void SetText(StringBuilder sourceText)
        {
            text = sourceText.ToString();
        }

        // While auto-sizing, the size the layout chose.
        public float fontSize
        {
            get
            {
                if (m_enableAutoSizing)
                {
                    EnsureLayout();
                }
                return m_fontSize;
            }
            set
            {
                m_fontSize = value;
                Dirty();
            }
        }

        public float fontSizeMin
        {
            get => m_fontSizeMin;
            set
            {
                m_fontSizeMin = value;
                Dirty();
            }
        }

        public float fontSizeMax
        {
            get => m_fontSizeMax;
            set
            {
                m_fontSizeMax = value;
                Dirty();
            }
        }

        public bool enableAutoSizing
        {
            get => m_enableAutoSizing;
            set
            {
                m_enableAutoSizing = value;
                Dirty();
            }
        }

        public FontStyles fontStyle
        {
            get => m_fontStyle;
            set
            {
                m_fontStyle = value;
                Dirty();
            }
        }

        public TextAlignmentOptions alignment
        {
            get => m_alignment;
            set
            {
                m_alignment = value;
                Dirty();
            }
        }

        public HorizontalAlignmentOptions horizontalAlignment
        {
            get => (HorizontalAlignmentOptions)((int)m_alignment & 0xFF);
            set => alignment = (TextAlignmentOptions)(((int)m_alignment & 0xFF00) | (int)value);
        }

        public VerticalAlignmentOptions verticalAlignment
        {
            get => (VerticalAlignmentOptions)((int)m_alignment & 0xFF00);
            set => alignment = (TextAlignmentOptions)(((int)m_alignment & 0xFF) | (int)value);
        }

        public Vector4 margin
        {
            get => m_margin;
            set
            {
                m_margin = value;
                Dirty();
            }
        }

        public bool enableWordWrapping
        {
            get => m_enableWordWrapping;
            set
            {
                m_enableWordWrapping = value;
                Dirty();
            }
        }

        public bool richText
        {
            get => m_isRichText;
            set
            {
                m_isRichText = value;
                Dirty();
            }
        }

        public int maxVisibleCharacters
        {
            get => m_maxVisibleCharacters;
            set
            {
                m_maxVisibleCharacters = value;
                Dirty();
            }
        }

        public float characterSpacing
        {
            get => m_characterSpacing;
            set
            {
                m_characterSpacing = value;
                Dirty();
            }
        }

        public float lineSpacing
        {
            get => m_lineSpacing;
            set
            {
                m_lineSpacing = value;
                Dirty();
            }
        }

        public TMP_FontAsset font
        {
            get => m_fontAsset;
            set
            {
                m_fontAsset = value;
                Dirty();
            }
        }

        public float alpha
        {
            get => color.a;
            set
            {
                Color c = color;
                c.a = value;
                color = c;
            }
        }

        public bool havePropertiesChanged => m_layoutDirty;

        public TMP_TextInfo textInfo
        {
            get
            {
                EnsureLayout();
                return m_textInfo;
            }
        }

        public Mesh mesh => textInfo.meshInfo[0].mesh;

        public float renderedWidth
        {
            get
            {
                EnsureLayout();
                return m_renderedWidth;
            }
        }

        public float renderedHeight
        {
            get
            {
                EnsureLayout();
                return m_renderedHeight;
            }
        }

        public float preferredWidth
        {
            get
            {
                EnsureLayout();
                return m_preferredWidth;
            }
        }

        public float preferredHeight
        {
            get
            {
                EnsureLayout();
                return m_preferredHeight;
            }
        }

        public bool isTextOverflowing
        {
            get
            {
                EnsureLayout();
                return m_isTextOverflowing;
            }
        }

        public Vector2 GetRenderedValues()
        {
            EnsureLayout();
            return new Vector2(m_renderedWidth, m_renderedHeight);
        }

        public Vector2 GetPreferredValues()
        {
            EnsureLayout();
            return new Vector2(m_preferredWidth, m_preferredHeight);
        }

        public string GetParsedText()
        {
            TMP_TextInfo info = textInfo;
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < info.characterCount; i++)
            {
                s.Append(info.characterInfo[i].character);
            }
            return s.ToString();
        }

        // A new layout from the current text and properties (vertex edits made since are dropped, as in TMP).
        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
            GenerateLayout();
        }

        // The vertex arrays are the mesh: nothing is uploaded anywhere.
        public void UpdateVertexData() { }
        public void UpdateVertexData(TMP_VertexDataUpdateFlags flags) { }
        /// <summary>
        /// This does nothing in this stub. In TMP it hands the given mesh to the object's renderer.
        /// </summary>
        public void UpdateGeometry(Mesh mesh, int index) { }
        /// <summary>
        /// This does nothing here. In TMP it is the graphic rebuild step that regenerates and
        /// uploads the text geometry.
        /// </summary>
        public void Rebuild() { }

        Rect LayoutRect()
        {
            RectTransform rect = transform as RectTransform;
            return rect != null ? rect.rect : new Rect(0f, 0f, 0f, 0f);
        }

        void EnsureLayout()
        {
            if (m_textInfo == null || m_layoutDirty || LayoutRect().size != m_layoutSize)
            {
                GenerateLayout();
            }
        }

        struct ParsedChar
        {
            public char c;
            public int source;
        }

        class ParsedLink
        {
            public string id;
            public int idStart;
            public int first;
            public int length = -1;
        }

        void Parse(List<ParsedChar> chars, List<ParsedLink> links)
        {
            string s = m_text;
            ParsedLink open = null;
            bool noparse = false;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (ch == '<' && m_isRichText)
                {
                    int close = s.IndexOf('>', i + 1);
                    if (close > i)
                    {
                        string tag = s.Substring(i + 1, close - i - 1).Trim();
                        bool closing = tag.StartsWith("/");
                        string body = closing ? tag.Substring(1).Trim() : tag;
                        int cut = body.IndexOfAny(new[] { '=', ' ' });
                        string name = (cut >= 0 ? body.Substring(0, cut) : body).ToLowerInvariant();
                        if (name == "noparse" && (closing || !noparse))
                        {
                            noparse = !closing;
                            i = close;
                            continue;
                        }
                        // Apart from br, link and noparse, known tags such as b, color, size,
                        // font, sprite and page are only stripped. They change no size, colour,
                        // style, page or glyph here, unlike TMP, which applies each of them.
                        if (!noparse && KnownTags.Contains(name))
                        {
                            if (name == "br" && !closing)
                            {
                                chars.Add(new ParsedChar { c = '\n', source = i });
                            }
                            else if (name == "link" && !closing)
                            {
                                string id = cut >= 0 && body[cut] == '=' ? body.Substring(cut + 1).Trim().Trim('"', '\'') : string.Empty;
                                open = new ParsedLink { id = id, idStart = id.Length > 0 ? s.IndexOf(id, i, StringComparison.Ordinal) : close, first = chars.Count };
                                links.Add(open);
                            }
                            else if (name == "link" && open != null)
                            {
                                open.length = chars.Count - open.first;
                                open = null;
                            }
                            i = close;
                            continue;
                        }
                    }
                }
                if (ch == '\r')
                {
                    continue;
                }
                // Of the font styles, only the case ones change the parsed characters. Bold,
                // italic, underline and the others alter neither advance nor geometry in this
                // layout, while TMP renders them.
                if ((m_fontStyle & (FontStyles.UpperCase | FontStyles.SmallCaps)) != 0)
                {
                    ch = char.ToUpperInvariant(ch);
                }
                else if ((m_fontStyle & FontStyles.LowerCase) != 0)
                {
                    ch = char.ToLowerInvariant(ch);
                }
                chars.Add(new ParsedChar { c = ch, source = i });
            }
            if (open != null)
            {
                open.length = chars.Count - open.first;
            }
        }

        float Advance(char c, float size)
        {
            float spacing = m_characterSpacing * size * 0.01f;
            return (c == '\t' ? size * 2f : size * 0.5f) + spacing;
        }

        // Breaks the characters into lines (start, end) at the width, after the last white space when there is one.
        List<(int start, int end)> BreakLines(List<ParsedChar> chars, float size, float width)
        {
            List<(int, int)> lines = new List<(int, int)>();
            int lineStart = 0;
            int lastBreak = -1;
            float x = 0f;
            for (int k = 0; k < chars.Count; k++)
            {
                char c = chars[k].c;
                if (c == '\n')
                {
                    lines.Add((lineStart, k + 1));
                    lineStart = k + 1;
                    lastBreak = -1;
                    x = 0f;
                    continue;
                }
                float w = Advance(c, size);
                if (!char.IsWhiteSpace(c) && x + w > width + 0.001f && k > lineStart)
                {
                    if (lastBreak >= lineStart)
                    {
                        lines.Add((lineStart, lastBreak + 1));
                        lineStart = lastBreak + 1;
                        x = 0f;
                        for (int j = lineStart; j < k; j++)
                        {
                            x += Advance(chars[j].c, size);
                        }
                    }
                    else
                    {
                        lines.Add((lineStart, k));
                        lineStart = k;
                        x = 0f;
                    }
                    lastBreak = -1;
                }
                if (char.IsWhiteSpace(c))
                {
                    lastBreak = k;
                }
                x += w;
            }
            if (lineStart < chars.Count || (chars.Count > 0 && chars[chars.Count - 1].c == '\n'))
            {
                lines.Add((lineStart, chars.Count));
            }
            return lines;
        }

        float LineWidth(List<ParsedChar> chars, int start, int end, float size)
        {
            float x = 0f;
            float width = 0f;
            for (int k = start; k < end; k++)
            {
                x += Advance(chars[k].c, size);
                if (!char.IsWhiteSpace(chars[k].c))
                {
                    width = x;
                }
            }
            return width;
        }

        float LineHeight(float size) => size * 1.2f + m_lineSpacing * size * 0.01f;

        void GenerateLayout()
        {
            Rect r = LayoutRect();
            m_layoutSize = r.size;
            m_layoutDirty = false;
            List<ParsedChar> chars = new List<ParsedChar>();
            List<ParsedLink> links = new List<ParsedLink>();
            Parse(chars, links);

            float availableWidth = r.width - m_margin.x - m_margin.z;
            float availableHeight = r.height - m_margin.y - m_margin.w;
            bool wraps = m_enableWordWrapping && availableWidth > 0f;
            float wrapWidth = wraps ? availableWidth : float.PositiveInfinity;

            float size = m_fontSize;
            List<(int start, int end)> lines = BreakLines(chars, size, wrapWidth);
            if (m_enableAutoSizing)
            {
                for (size = m_fontSizeMax; size > m_fontSizeMin; size -= 1f)
                {
                    lines = BreakLines(chars, size, wrapWidth);
                    bool fitsHeight = availableHeight <= 0f || lines.Count * LineHeight(size) <= availableHeight + 0.001f;
                    bool fitsWidth = wraps || availableWidth <= 0f || MaxLineWidth(chars, lines, size) <= availableWidth + 0.001f;
                    if (fitsHeight && fitsWidth)
                    {
                        break;
                    }
                }
                size = Mathf.Max(size, m_fontSizeMin);
                lines = BreakLines(chars, size, wrapWidth);
                m_fontSize = size;
            }

            float lineHeight = LineHeight(size);
            float ascender = size * 0.9f;
            float descender = -size * 0.3f;
            float totalHeight = lines.Count * lineHeight;
            int vertical = (int)m_alignment & 0xFF00;
            int horizontal = (int)m_alignment & 0xFF;
            float top = r.yMax - m_margin.y;
            if (vertical == (int)VerticalAlignmentOptions.Middle || vertical == (int)VerticalAlignmentOptions.Geometry || vertical == (int)VerticalAlignmentOptions.Capline)
            {
                top -= (availableHeight - totalHeight) * 0.5f;
            }
            else if (vertical == (int)VerticalAlignmentOptions.Bottom || vertical == (int)VerticalAlignmentOptions.Baseline)
            {
                top -= availableHeight - totalHeight;
            }

            TMP_TextInfo info = m_textInfo ?? new TMP_TextInfo(this);
            info.textComponent = this;
            info.characterCount = chars.Count;
            info.characterInfo = new TMP_CharacterInfo[chars.Count];
            info.lineCount = lines.Count;
            info.lineInfo = new TMP_LineInfo[lines.Count];
            // Text is never split into pages, and no sprites are counted, even when the source
            // holds page or sprite tags, which TMP turns into new pages and inline sprite glyphs.
            info.pageCount = 1;
            info.materialCount = 1;
            info.spriteCount = 0;
            Color32 color32 = color;
            int visibleCount = 0;
            int spaceCount = 0;
            m_renderedWidth = 0f;
            for (int li = 0; li < lines.Count; li++)
            {
                (int start, int end) = lines[li];
                float width = LineWidth(chars, start, end, size);
                m_renderedWidth = Mathf.Max(m_renderedWidth, width);
                float left = r.xMin + m_margin.x;
                // Justified and Flush lines fall through to the left-aligned case here, whereas
                // TMP stretches them across the available width.
                if (horizontal == (int)HorizontalAlignmentOptions.Center || horizontal == (int)HorizontalAlignmentOptions.Geometry)
                {
                    left += (availableWidth - width) * 0.5f;
                }
                else if (horizontal == (int)HorizontalAlignmentOptions.Right)
                {
                    left += availableWidth - width;
                }
                float baseline = top - ascender - li * lineHeight;
                TMP_LineInfo line = new TMP_LineInfo
                {
                    firstCharacterIndex = start,
                    lastCharacterIndex = Math.Max(start, end - 1),
                    characterCount = end - start,
                    firstVisibleCharacterIndex = -1,
                    lastVisibleCharacterIndex = -1,
                    lineHeight = lineHeight,
                    ascender = baseline + ascender,
                    baseline = baseline,
                    descender = baseline + descender,
                    width = availableWidth > 0f ? availableWidth : width,
                    length = width,
                    alignment = m_alignment
                };
                float x = left;
                for (int k = start; k < end; k++)
                {
                    char c = chars[k].c;
                    float w = Advance(c, size);
                    bool visible = !char.IsWhiteSpace(c) && !char.IsControl(c) && k < m_maxVisibleCharacters;
                    TMP_CharacterInfo ci = new TMP_CharacterInfo
                    {
                        character = c,
                        index = chars[k].source,
                        stringLength = 1,
                        isVisible = visible,
                        lineNumber = li,
                        vertexIndex = visible ? visibleCount * 4 : 0,
                        pointSize = size,
                        scale = 1f,
                        origin = x,
                        xAdvance = x + w,
                        ascender = baseline + ascender,
                        baseLine = baseline,
                        descender = baseline + descender,
                        bottomLeft = new Vector3(x, baseline + descender, 0f),
                        topLeft = new Vector3(x, baseline + ascender, 0f),
                        topRight = new Vector3(x + w, baseline + ascender, 0f),
                        bottomRight = new Vector3(x + w, baseline + descender, 0f),
                        color = color32,
                        style = m_fontStyle
                    };
                    info.characterInfo[k] = ci;
                    if (visible)
                    {
                        visibleCount++;
                        line.visibleCharacterCount++;
                        if (line.firstVisibleCharacterIndex < 0)
                        {
                            line.firstVisibleCharacterIndex = k;
                        }
                        line.lastVisibleCharacterIndex = k;
                    }
                    if (c == ' ' || c == '\t')
                    {
                        spaceCount++;
                        line.spaceCount++;
                    }
                    x += w;
                }
                info.lineInfo[li] = line;
            }
            info.spaceCount = spaceCount;

            List<TMP_WordInfo> words = new List<TMP_WordInfo>();
            for (int k = 0; k < chars.Count; k++)
            {
                if (!char.IsLetterOrDigit(chars[k].c))
                {
                    continue;
                }
                int first = k;
                while (k + 1 < chars.Count && (char.IsLetterOrDigit(chars[k + 1].c) || ((chars[k + 1].c == '\'' || chars[k + 1].c == '\u2019' || chars[k + 1].c == '-') && k + 2 < chars.Count && char.IsLetterOrDigit(chars[k + 2].c))))
                {
                    k++;
                }
                words.Add(new TMP_WordInfo { textComponent = this, id = words.Count, firstCharacterIndex = first, lastCharacterIndex = k, characterCount = k - first + 1 });
                if (lines.Count > 0)
                {
                    int ln = info.characterInfo[first].lineNumber;
                    info.lineInfo[ln].wordCount++;
                }
            }
            info.wordInfo = words.ToArray();
            info.wordCount = words.Count;

            info.linkInfo = new TMP_LinkInfo[links.Count];
            for (int i = 0; i < links.Count; i++)
            {
                info.linkInfo[i] = new TMP_LinkInfo
                {
                    textComponent = this,
                    linkId = links[i].id,
                    hashCode = links[i].id.GetHashCode(),
                    linkIdFirstCharacterIndex = links[i].idStart,
                    linkIdLength = links[i].id.Length,
                    linkTextfirstCharacterIndex = links[i].first,
                    linkTextLength = Math.Max(0, links[i].length)
                };
            }
            info.linkCount = links.Count;

            Vector3[] vertices = new Vector3[visibleCount * 4];
            Color32[] colors = new Color32[visibleCount * 4];
            int[] triangles = new int[visibleCount * 6];
            for (int k = 0; k < chars.Count; k++)
            {
                TMP_CharacterInfo ci = info.characterInfo[k];
                if (!ci.isVisible)
                {
                    continue;
                }
                int v = ci.vertexIndex;
                vertices[v] = ci.bottomLeft;
                vertices[v + 1] = ci.topLeft;
                vertices[v + 2] = ci.topRight;
                vertices[v + 3] = ci.bottomRight;
                for (int j = 0; j < 4; j++)
                {
                    colors[v + j] = color32;
                }
                int t = v / 4 * 6;
                triangles[t] = v;
                triangles[t + 1] = v + 1;
                triangles[t + 2] = v + 2;
                triangles[t + 3] = v + 2;
                triangles[t + 4] = v + 3;
                triangles[t + 5] = v;
            }
            if (m_mesh == null || m_meshOwner != GetInstanceID())
            {
                m_mesh = new Mesh();
                m_meshOwner = GetInstanceID();
            }
            Mesh mesh = m_mesh;
            mesh.vertices = (Vector3[])vertices.Clone();
            mesh.colors32 = (Color32[])colors.Clone();
            // The UV channels are left all zero, while TMP fills them with each glyph's atlas
            // coordinates. So a material that samples a font texture shows nothing meaningful from
            // this mesh.
            mesh.uv = new Vector2[vertices.Length];
            mesh.uv2 = new Vector2[vertices.Length];
            mesh.triangles = triangles;
            info.meshInfo = new[]
            {
                new TMP_MeshInfo
                {
                    mesh = mesh,
                    vertexCount = vertices.Length,
                    vertices = vertices,
                    normals = new Vector3[vertices.Length],
                    uvs0 = new Vector2[vertices.Length],
                    uvs2 = new Vector2[vertices.Length],
                    colors32 = colors,
                    triangles = triangles
                }
            };
            m_textInfo = info;

            m_renderedHeight = totalHeight;
            m_preferredHeight = totalHeight + m_margin.y + m_margin.w;
            float unwrapped = 0f;
            foreach ((int start, int end) in BreakLines(chars, size, float.PositiveInfinity))
            {
                unwrapped = Mathf.Max(unwrapped, LineWidth(chars, start, end, size));
            }
            m_preferredWidth = unwrapped + m_margin.x + m_margin.z;
            m_isTextOverflowing = availableHeight > 0f && totalHeight > availableHeight + 0.001f;
        }

        float MaxLineWidth(List<ParsedChar> chars, List<(int start, int end)> lines, float size)
        {
            float width = 0f;
            foreach ((int start, int end) in lines)
            {
                width = Mathf.Max(width, LineWidth(chars, start, end, size));
            }
            return width;
        }
    }

    public partial class TextMeshProUGUI
    {
    }

    public partial class TextMeshPro
    {
    }

    public static partial class TMP_TextUtilities
    {
        // The pointer's position in the text's own space: screen space for canvas texts, else through the camera.
        static Vector2 LocalPoint(TMP_Text text, Vector3 position, Camera camera)
        {
            RectTransform rect = text.transform as RectTransform;
            if (rect != null && EventDelivery.InCanvas(rect))
            {
                return EventDelivery.ToLocal(rect, position);
            }
            Camera cam = camera != null ? camera : Camera.main;
            Vector3 world = position;
            if (cam != null)
            {
                world = cam.ScreenToWorldPoint(new Vector3(position.x, position.y, text.transform.position.z - cam.transform.position.z));
            }
            return text.transform.InverseTransformPoint(world);
        }

        // Whether the point is on one of the characters first..last, taken line by line.
        static bool OnCharacters(TMP_TextInfo info, int first, int count, Vector2 p)
        {
            int end = Math.Min(first + count, info.characterCount);
            int k = first;
            while (k < end)
            {
                int line = info.characterInfo[k].lineNumber;
                float xMin = float.PositiveInfinity;
                float xMax = float.NegativeInfinity;
                for (; k < end && info.characterInfo[k].lineNumber == line; k++)
                {
                    TMP_CharacterInfo c = info.characterInfo[k];
                    if (c.character == '\n')
                    {
                        continue;
                    }
                    xMin = Mathf.Min(xMin, c.bottomLeft.x);
                    xMax = Mathf.Max(xMax, c.topRight.x);
                }
                TMP_LineInfo l = info.lineInfo[line];
                if (p.x >= xMin && p.x <= xMax && p.y >= l.descender && p.y <= l.ascender)
                {
                    return true;
                }
            }
            return false;
        }

        // The first of `count` character spans (first character, length) that the pointer is on, or -1.
        static int FindSpan(TMP_Text text, TMP_TextInfo info, Vector3 position, Camera camera, int count, Func<int, (int, int)> span)
        {
            Vector2 p = LocalPoint(text, position, camera);
            for (int i = 0; i < count; i++)
            {
                (int first, int length) = span(i);
                if (OnCharacters(info, first, length, p))
                {
                    return i;
                }
            }
            return -1;
        }

        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            TMP_TextInfo info = text.textInfo;
            return FindSpan(text, info, position, camera, info.linkCount, i => (info.linkInfo[i].linkTextfirstCharacterIndex, info.linkInfo[i].linkTextLength));
        }

        public static int FindIntersectingWord(TMP_Text text, Vector3 position, Camera camera)
        {
            TMP_TextInfo info = text.textInfo;
            return FindSpan(text, info, position, camera, info.wordCount, i => (info.wordInfo[i].firstCharacterIndex, info.wordInfo[i].characterCount));
        }

        public static int FindIntersectingCharacter(TMP_Text text, Vector3 position, Camera camera, bool visibleOnly)
        {
            TMP_TextInfo info = text.textInfo;
            Vector2 p = LocalPoint(text, position, camera);
            for (int i = 0; i < info.characterCount; i++)
            {
                TMP_CharacterInfo c = info.characterInfo[i];
                if (visibleOnly && !c.isVisible)
                {
                    continue;
                }
                if (p.x >= c.bottomLeft.x && p.x <= c.topRight.x && p.y >= c.descender && p.y <= c.ascender)
                {
                    return i;
                }
            }
            return -1;
        }

        public static bool IsIntersectingRectTransform(RectTransform rectTransform, Vector3 position, Camera camera)
        {
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, position, camera);
        }

        // Where a user points to reach a link (the middle of its first line), in screen space. Not part of TMP's API:
        // the Player's "click PATH #LINKID" uses it.
        public static bool LinkScreenPoint(TMP_Text text, string linkId, out Vector2 screenPoint)
        {
            screenPoint = Vector2.zero;
            TMP_TextInfo info = text.textInfo;
            for (int i = 0; i < info.linkCount; i++)
            {
                TMP_LinkInfo link = info.linkInfo[i];
                if (link.GetLinkID() != linkId || link.linkTextLength == 0)
                {
                    continue;
                }
                int first = link.linkTextfirstCharacterIndex;
                int line = info.characterInfo[first].lineNumber;
                int last = first;
                while (last + 1 < first + link.linkTextLength && info.characterInfo[last + 1].lineNumber == line)
                {
                    last++;
                }
                TMP_LineInfo l = info.lineInfo[line];
                Vector2 local = new Vector2((info.characterInfo[first].bottomLeft.x + info.characterInfo[last].topRight.x) * 0.5f, (l.ascender + l.descender) * 0.5f);
                RectTransform rect = text.transform as RectTransform;
                if (rect != null && EventDelivery.InCanvas(rect))
                {
                    screenPoint = EventDelivery.ToWorld(rect, local);
                }
                else
                {
                    Vector3 world = text.transform.TransformPoint(local);
                    Camera cam = Camera.main;
                    screenPoint = cam != null ? (Vector2)cam.WorldToScreenPoint(world) : (Vector2)world;
                }
                return true;
            }
            return false;
        }
    }

    public partial class TMP_InputField : IPointerClickHandler
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public class SelectionEvent : UnityEvent<string> { }

        public TMP_Text textComponent;
        public Graphic placeholder;
        public RectTransform textViewport;
        public ContentType contentType = ContentType.Standard;
        public LineType lineType = LineType.SingleLine;
        public bool readOnly;
        public int characterLimit;
        public bool richText = true;
        public bool resetOnDeActivation = true;
        public bool restoreOriginalTextOnEscape = true;
        public bool shouldActivateOnSelect = true;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public SubmitEvent onSubmit = new SubmitEvent();
        public SelectionEvent onSelect = new SelectionEvent();
        public SelectionEvent onDeselect = new SelectionEvent();
        readonly TextEditing editing = new TextEditing();

        public bool onFocusSelectAll
        {
            get => editing.selectAllOnFocus;
            set => editing.selectAllOnFocus = value;
        }

        public string text
        {
            get => editing.text;
            set => SetText(value, true);
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        /// <summary>
        /// Only integer, pin, decimal and alphanumeric content gets a validation mode. Name and
        /// EmailAddress accept any character here, unlike TMP, which capitalizes names and
        /// restricts e-mail characters.
        /// </summary>
        char Validation => contentType == ContentType.IntegerNumber || contentType == ContentType.Pin ? 'i'
            : contentType == ContentType.DecimalNumber ? 'd' : contentType == ContentType.Alphanumeric ? 'a' : ' ';

        void SetText(string value, bool sendCallback)
        {
            if (editing.SetText(value, characterLimit, Validation))
            {
                UpdateLabel();
                if (sendCallback)
                {
                    onValueChanged.Invoke(editing.text);
                }
            }
        }

        void UpdateLabel()
        {
            if (textComponent != null)
            {
                textComponent.text = editing.Label(contentType == ContentType.Password || contentType == ContentType.Pin);
            }
            editing.ShowPlaceholder(placeholder);
        }

        public float pointSize
        {
            get => textComponent != null ? textComponent.fontSize : 0f;
            set
            {
                if (textComponent != null)
                {
                    textComponent.fontSize = value;
                }
                if (placeholder is TMP_Text placeholderText)
                {
                    placeholderText.fontSize = value;
                }
            }
        }

        public TMP_FontAsset fontAsset
        {
            get => textComponent != null ? textComponent.font : null;
            set
            {
                if (textComponent != null)
                {
                    textComponent.font = value;
                }
                if (placeholder is TMP_Text placeholderText)
                {
                    placeholderText.font = value;
                }
            }
        }

        public bool isFocused => editing.focused;
        public bool multiLine => lineType != LineType.SingleLine;

        public int caretPosition
        {
            get => editing.caret;
            set => editing.Caret = value;
        }

        public int stringPosition
        {
            get => caretPosition;
            set => caretPosition = value;
        }

        public int selectionAnchorPosition
        {
            get => editing.anchor;
            set => editing.Anchor = value;
        }

        public int selectionFocusPosition
        {
            get => editing.caret;
            set => caretPosition = value;
        }

        public int selectionStringAnchorPosition
        {
            get => selectionAnchorPosition;
            set => selectionAnchorPosition = value;
        }

        public int selectionStringFocusPosition
        {
            get => selectionFocusPosition;
            set => selectionFocusPosition = value;
        }

        public void ActivateInputField()
        {
            editing.Activate(this);
        }

        public void DeactivateInputField(bool clearSelection = false)
        {
            if (!editing.focused)
            {
                return;
            }
            editing.focused = false;
            if (clearSelection)
            {
                editing.anchor = editing.caret;
            }
            onEndEdit.Invoke(editing.text);
        }

        public void MoveTextEnd(bool shift)
        {
            editing.MoveTo(editing.text.Length, shift);
        }

        public void MoveTextStart(bool shift)
        {
            editing.MoveTo(0, shift);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            onSelect.Invoke(editing.text);
            if (shouldActivateOnSelect)
            {
                ActivateInputField();
            }
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
            onDeselect.Invoke(editing.text);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                ActivateInputField();
            }
        }

        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        // Keys and characters typed this frame reach the focused field.
        protected virtual void Update()
        {
            if (!editing.focused || readOnly)
            {
                return;
            }
            TextEditing.Outcome outcome = editing.ProcessInput(lineType == LineType.MultiLineNewline, out string newText);
            if (newText != null)
            {
                SetText(newText, true);
            }
            if (outcome == TextEditing.Outcome.Submit)
            {
                onSubmit.Invoke(editing.text);
                DeactivateInputField();
            }
            else if (outcome == TextEditing.Outcome.Cancel)
            {
                if (restoreOriginalTextOnEscape)
                {
                    SetText(editing.originalText, true);
                }
                DeactivateInputField();
            }
        }
    }
}
