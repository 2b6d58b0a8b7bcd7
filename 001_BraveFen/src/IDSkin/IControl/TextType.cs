namespace IDSkin.IControl
{
    /// <summary>
    /// 文本类型
    /// </summary>
    public enum TextType
    {
        Default
    }
}
