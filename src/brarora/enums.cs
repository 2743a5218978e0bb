/*
 * Defines icon kinds and size units; SizeUnits runs from Byte at 0 to TeraByte at 4, with Auto as
 * -1.
 */
namespace brarora
{
    using System;

    public enum IconType
    {
        Application = 2,
        Blank = 1,
        Folder = 0,
        Image = 4,
        Text = 3
    }

    public enum SizeUnits
    {
        Auto = -1,
        Byte = 0,
        GigaByte = 3,
        KiroByte = 1,
        MegaByte = 2,
        TeraByte = 4
    }
}
