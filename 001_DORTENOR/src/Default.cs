/*
 * Holds the default UI language and the default back and fore colors.
 */
using System.Drawing;

public class Default
{
public const string Language = "en-US";
public static readonly Color BackColor = Color.FromArgb(64, 64, 96);
public static readonly Color ForeColor = Color.FromArgb(192, 192, 255);

}
