/*
 * Lists the five drawable element kinds: text, line, barcode, image, circle.
 */
namespace PrintUtil
{
    public enum TypeEnum
    {
        text,
        line,
        barcode,
        image,
        circle
    }
}
