/*
 * Drives IDSkinTextBox on the UI thread. Validation matches the text against RegexExpression and
 * shows the result through the border colour and a tooltip on the inner text box. Blank, disabled
 * and forbidden boxes are exceptions to that check. The inner box is laid out inside padding that
 * depends on Multiline.
 */
using System.Drawing;
using System.Windows.Forms;
using IDSkin.IControl;
using Xunit;

public class IDSkinTextBoxTests
{
    /// <summary>
    /// The pattern accepts a 1 followed by ten digits, eleven in all, so "12345" fails.
    /// </summary>
    private static IDSkinTextBox Phone(string text, bool nullable = false)
    {
        var box = new IDSkinTextBox { Isregex = true, RegexExpression = @"^1\d{10}$", RegexName = "手机号", Nullable = nullable };
        box.Text = text;
        return box;
    }

    private static string ToolTipOf(IDSkinTextBox box)
    {
        // The tooltip is held in a private field and attached to the inner text box, not to the
        // control itself.
        return Ui.Field<ToolTip>(box, "dSkinToolTip1").GetToolTip(box.InnertTextBox);
    }

    [Fact]
    public void Validation_checks_the_pattern_and_shows_the_result_on_the_border_and_tooltip()
    {
        Ui.Run(() =>
        {
            var box = Phone("12345");
            Assert.False(box.Validation());
            Assert.Equal(box.RegexErrorColor, box.DuiBackgroundRender.BorderColor);
            Assert.Equal("提示：[手机号]验证错误", ToolTipOf(box));

            // The pattern is anchored, so passing with surrounding spaces shows the text is
            // trimmed before matching.
            box.Text = " 13800138000 ";
            Assert.True(box.Validation());
            Assert.Equal(box.UnFocusedBorderColor, box.DuiBackgroundRender.BorderColor);
            Assert.Equal("", ToolTipOf(box));
        });
    }

    [Fact]
    public void Blank_text_passes_only_when_nullable_null_is_always_refused_and_disabled_or_forbidden_boxes_pass()
    {
        Ui.Run(() =>
        {
            Assert.True(Phone(" ", nullable: true).Validation());
            Assert.False(Phone(" ").Validation());

            var plain = new IDSkinTextBox();
            // A box with no pattern still refuses " NULL ", spaces and upper case included, and
            // marks it with the error colour.
            plain.Text = " NULL ";
            Assert.False(plain.Validation());
            Assert.Equal(plain.RegexErrorColor, plain.DuiBackgroundRender.BorderColor);

            var disabled = Phone("12345");
            disabled.Enabled = false;
            Assert.True(disabled.Validation());
            // A disabled box passes whatever its text and gets a light grey inner background.
            Assert.Equal(Color.FromArgb(245, 245, 245), disabled.InnertTextBox.BackColor);

            var forbidden = Phone("null");
            forbidden.IsValidateForbidden = true;
            Assert.True(forbidden.Validation());
        });
    }

    [Fact]
    public void A_multiline_box_fills_its_padding_and_a_single_line_one_is_centred()
    {
        Ui.Run(() =>
        {
            var box = new IDSkinTextBox { Size = new Size(200, 30) };
            box.Multiline = true;
            // A 200 by 30 box leaves 6 px of horizontal and 3 px of vertical padding: 200 - 12 =
            // 188 wide and 30 - 6 = 24 high.
            Assert.Equal(new Rectangle(6, 3, 188, 24), box.InnertTextBox.Bounds);

            var single = new IDSkinTextBox { Size = new Size(200, 60) };
            Assert.Equal(188, single.InnertTextBox.Width);
            // A single-line box keeps its own height and is centred: its top is half of 60 px
            // minus half its height.
            Assert.Equal(30 - single.InnertTextBox.Height / 2, single.InnertTextBox.Top);
        });
    }
}
