#pragma warning disable 1591

namespace TalsaTor.Data.StyleModel {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style")]
    public enum LineType {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        Solid,
        
        /// <remarks/>
        Dash,
        
        /// <remarks/>
        Dot,
        
        /// <remarks/>
        DashDot,
        
        /// <remarks/>
        DashDotDot,
        
        /// <remarks/>
        Custom,
        /// <summary>
        /// These names are written to XML as they stand, so renaming one stops files that use it
        /// from reading. In code they take the next numbers: ShortDash is 7, SO 8, Pattern 9.
        /// </summary>
        ShortDash,
        SO,
        Pattern,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style")]
    public enum LineCapType {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        Flat,
        
        /// <remarks/>
        Square,
        
        /// <remarks/>
        Round,
        
        /// <remarks/>
        Triangle,
        /// <summary>
        /// SquareAnchored takes the value 5 after Triangle; its XML name must stay as written for
        /// saved styles to read back.
        /// </summary>
        SquareAnchored,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style")]
    public enum LineJoinType {
        
        /// <remarks/>
        Miter,
        
        /// <remarks/>
        Bevel,
        
        /// <remarks/>
        Round,
        
        /// <remarks/>
        MiterClipped,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style")]
    public enum HatchType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Solid,
        
        /// <remarks/>
        Min,
        
        /// <remarks/>
        Horizontal,
        
        /// <remarks/>
        Vertical,
        
        /// <remarks/>
        ForwardDiagonal,
        
        /// <remarks/>
        BackwardDiagonal,
        
        /// <remarks/>
        Cross,
        
        /// <remarks/>
        LargeGrid,
        
        /// <remarks/>
        DiagonalCross,
        
        /// <remarks/>
        Percent05,
        
        /// <remarks/>
        Percent10,
        
        /// <remarks/>
        Percent20,
        
        /// <remarks/>
        Percent25,
        
        /// <remarks/>
        Percent30,
        
        /// <remarks/>
        Percent40,
        
        /// <remarks/>
        Percent50,
        
        /// <remarks/>
        Percent60,
        
        /// <remarks/>
        Percent70,
        
        /// <remarks/>
        Percent75,
        
        /// <remarks/>
        Percent80,
        
        /// <remarks/>
        Percent90,
        
        /// <remarks/>
        LightDownwardDiagonal,
        
        /// <remarks/>
        LightUpwardDiagonal,
        
        /// <remarks/>
        DarkDownwardDiagonal,
        
        /// <remarks/>
        DarkUpwardDiagonal,
        
        /// <remarks/>
        WideDownwardDiagonal,
        
        /// <remarks/>
        WideUpwardDiagonal,
        
        /// <remarks/>
        LightVertical,
        
        /// <remarks/>
        LightHorizontal,
        
        /// <remarks/>
        NarrowVertical,
        
        /// <remarks/>
        NarrowHorizontal,
        
        /// <remarks/>
        DarkVertical,
        
        /// <remarks/>
        DarkHorizontal,
        
        /// <remarks/>
        DashedDownwardDiagonal,
        
        /// <remarks/>
        DashedUpwardDiagonal,
        
        /// <remarks/>
        DashedHorizontal,
        
        /// <remarks/>
        DashedVertical,
        
        /// <remarks/>
        SmallConfetti,
        
        /// <remarks/>
        LargeConfetti,
        
        /// <remarks/>
        ZigZag,
        
        /// <remarks/>
        Wave,
        
        /// <remarks/>
        DiagonalBrick,
        
        /// <remarks/>
        HorizonalBrick,
        
        /// <remarks/>
        Weave,
        
        /// <remarks/>
        Plaid,
        
        /// <remarks/>
        Divot,
        
        /// <remarks/>
        DottedGrid,
        
        /// <remarks/>
        DottedDiamond,
        
        /// <remarks/>
        Shingle,
        
        /// <remarks/>
        Trellis,
        
        /// <remarks/>
        Sphere,
        
        /// <remarks/>
        SmallGrid,
        
        /// <remarks/>
        SmallCheckerBoard,
        
        /// <remarks/>
        LargeCheckerBoard,
        
        /// <remarks/>
        OutlinedDiamond,
        
        /// <remarks/>
        SolidDiamond,
        /// <summary>
        /// The values from here on follow SolidDiamond (56): Horz is 57, Vert 58, Both 59, Circle
        /// 60, ForwardDiago 61. Adding a member above them changes their numbers, though the XML
        /// keeps the names.
        /// </summary>
        Horz,
        Vert,
        Both,
        Circle,
        ForwardDiago,
        BackwardDiago,
        /// <summary>
        /// BackwarDiago (63) and BackwardDiago (62) are separate values with separate XML names;
        /// merging them would make files that hold the removed name fail to read.
        /// </summary>
        BackwarDiago,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style")]
    public enum UnitsType {
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        g,
        
        /// <remarks/>
        px,
        
        /// <remarks/>
        pt,
        
        /// <remarks/>
        mm,
        
        /// <remarks/>
        cm,
        
        /// <remarks/>
        @in,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data/Style")]
    public enum WrapModeType {
        
        /// <remarks/>
        Tile,
        
        /// <remarks/>
        TileFlipX,
        
        /// <remarks/>
        TileFlipY,
        
        /// <remarks/>
        TileFlipXY,
        
        /// <remarks/>
        Clamp,
    }
}

#pragma warning restore 1591
