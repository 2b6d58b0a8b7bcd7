/*
 * Covers the small helpers: WebApiUtil.GetBase64 against files served by the router, FileUtil
 * hashing, base64 encoding and image saving, and the TypeUtil As and HasItem extensions. Failing
 * conversions give a default value instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using BraveFen;
using Xunit;

public class HelperTests
{
    [Fact]
    public void GetBase64_downloads_a_file_as_bare_base64()
    {
        Router.Use();
        var logo = Path.Combine(Router.DataDir, "site", "img", "logo.svg");
        // The result is compared with the bytes on disk, so it must be plain base64 with no
        // data-URI prefix. An empty URL gives an empty string, and a missing file surfaces as a
        // WebException.
        Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(logo)), WebApiUtil.GetBase64("http://127.0.0.1:8091/site/img/logo.svg"));
        Assert.Equal("", WebApiUtil.GetBase64(""));
        Assert.ThrowsAny<WebException>(() => WebApiUtil.GetBase64("http://127.0.0.1:8091/missing.png"));
    }

    [Fact]
    public void FileUtil_hashes_and_encodes_files_and_saves_images()
    {
        var file = Path.Combine(Path.GetTempPath(), "fileutil.txt");
        File.WriteAllText(file, "abc");
        // The hash is expected as uppercase hex with no separators.
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", FileUtil.GetMd5HashFromFile(file));
        // A missing file gives an empty string rather than an exception.
        Assert.Equal("", FileUtil.GetMd5HashFromFile(file + ".missing"));
        Assert.Equal("YWJj", FileUtil.FileToBase64(file));

        string png;
        using (var bitmap = new Bitmap(3, 2))
        using (var stream = new MemoryStream())
        {
            bitmap.Save(stream, ImageFormat.Png);
            png = Convert.ToBase64String(stream.ToArray());
        }
        var saved = Path.Combine(Path.GetTempPath(), "fileutil.png");
        // Deleting first means the later Image.FromFile check proves Base64StringToImageSave wrote
        // the file.
        File.Delete(saved);
        using (var image = FileUtil.Base64StringToImageSave(png, saved))
        {
            Assert.Equal(new Size(3, 2), image.Size);
        }
        Assert.Equal(new Size(3, 2), Image.FromFile(saved).Size);
        // Text that is not base64 gives null.
        Assert.Null(FileUtil.Base64StringToImageSave("not base64", saved));
    }

    [Fact]
    public void TypeUtil_converts_with_defaults_and_checks_for_items()
    {
        // Null becomes the empty string for string but 0 for int; text that does not parse gives
        // the type's default, such as Guid.Empty or 0.
        Assert.Equal("", ((object)null).As<string>());
        var id = Guid.NewGuid();
        Assert.Equal(id, id.ToString().As<Guid>());
        Assert.Equal(Guid.Empty, "not a guid".As<Guid>());
        Assert.Equal(12, "12".As<int>());
        Assert.Equal(0, "abc".As<int>());
        Assert.Equal(0, ((object)null).As<int>());
        Assert.False(TypeUtil.HasItem(null));
        Assert.False(new object[0].HasItem());
        Assert.True(new object[] { 1 }.HasItem());
    }
}
