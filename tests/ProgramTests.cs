/*
 * Drives a console program by loading the assembly named "Program" and invoking its entry point
 * with standard input and output redirected. Input is a file path line followed by a
 * size-in-megabytes line. Each test starts from its own temp file, deleted on dispose, and checks
 * both the printed message and the file's resulting length or bytes.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh temp file.
    /// </summary>
    readonly string path = Path.GetTempFileName();

    public void Dispose()
    {
        File.Delete(path);
    }

    static string Run(string input)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Assembly.Load("Program").EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString();
    }

    [Fact]
    public void GrowsFileWithZerosToExactSize()
    {
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
        Assert.Contains("Файл успешно увеличен до 2 МБ.", Run(path + "\n2\n"));
        byte[] bytes = File.ReadAllBytes(path);
        Assert.Equal(2 * 1024 * 1024, bytes.Length);
        Assert.Equal(new byte[] { 1, 2, 3 }, bytes[..3]);
        // A new byte array is all zeros, so this asserts the padding after the original three
        // bytes is zeros.
        Assert.Equal(new byte[bytes.Length - 3], bytes[3..]);
    }

    [Fact]
    public void GrowsFileBeyondLargestArray()
    {
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
        Assert.Contains("Файл успешно увеличен до 2048 МБ.", Run(path + "\n2048\n"));
        // 2048 MB is 2^31 bytes, one past int.MaxValue, so the length is compared as a long and
        // the file is not read into an array.
        Assert.Equal(2048L * 1024 * 1024, new FileInfo(path).Length);
    }

    [Fact]
    public void RefusesEmptyPath()
    {
        Assert.Contains("Файл не найден.", Run("\n"));
    }

    [Theory]
    [InlineData("abc")]
    [InlineData("0")]
    public void RefusesSizeThatIsNotPositiveWholeNumber(string size)
    {
        Assert.Contains("Некорректный ввод.", Run(path + "\n" + size + "\n"));
    }

    [Fact]
    public void LeavesFileOfTargetSizeAsItIs()
    {
        File.WriteAllBytes(path, new byte[1024 * 1024]);
        Assert.Contains("Файл уже имеет нужный размер или больше.", Run(path + "\n1\n"));
        Assert.Equal(1024 * 1024, new FileInfo(path).Length);
    }

    [Fact]
    public void ReportsWriteErrorAndLeavesFileAsItWas()
    {
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
        // FileShare.None holds the file exclusively, making the program's write fail while the
        // original contents stay intact.
        using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
        {
            Assert.Contains("Произошла ошибка:", Run(path + "\n2\n"));
        }
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
    }
}
