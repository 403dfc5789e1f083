namespace BRALEREX.ElneRa.Http.Structure;
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum BoltDiameter
    {
        [System.Runtime.Serialization.EnumMember(Value = @"none")]
        None = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"m12")]
        M12 = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"m16")]
        M16 = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"m20")]
        M20 = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"m24")]
        M24 = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"m30")]
        M30 = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"m36")]
        M36 = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"m42")]
        M42 = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"m48")]
        M48 = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"m56")]
        M56 = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"m64")]
        M64 = 10,

        [System.Runtime.Serialization.EnumMember(Value = @"m72")]
        M72 = 11,

        [System.Runtime.Serialization.EnumMember(Value = @"m14")]
        M14 = 12,

        [System.Runtime.Serialization.EnumMember(Value = @"m18")]
        M18 = 13,

        [System.Runtime.Serialization.EnumMember(Value = @"m22")]
        M22 = 14,

        [System.Runtime.Serialization.EnumMember(Value = @"m27")]
        M27 = 15,

        [System.Runtime.Serialization.EnumMember(Value = @"m33")]
        M33 = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"m39")]
        M39 = 17,

        [System.Runtime.Serialization.EnumMember(Value = @"m45")]
        M45 = 18,

        [System.Runtime.Serialization.EnumMember(Value = @"m52")]
        M52 = 19,

        [System.Runtime.Serialization.EnumMember(Value = @"m60")]
        M60 = 20,

        [System.Runtime.Serialization.EnumMember(Value = @"m80")]
        M80 = 21,

        [System.Runtime.Serialization.EnumMember(Value = @"m90")]
        M90 = 22,

        [System.Runtime.Serialization.EnumMember(Value = @"m100")]
        M100 = 23,
    }
