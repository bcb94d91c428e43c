/*
 * Pads an existing file with zero bytes up to a user-given size in mebibytes, reading the path and
 * size from the console. A missing file, a non-positive or unparsable size, or a file already that
 * large ends the run with a message.
 */
using System;
using System.IO;

class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("Введите путь к файлу, который нужно увеличить:");
        string filePath = Console.ReadLine();

        if (!File.Exists(filePath))
        {
            Console.WriteLine("Файл не найден.");
            return;
        }

        Console.WriteLine("Введите, до скольки мегабайт нужно увеличить вес файла:");
        if (!int.TryParse(Console.ReadLine(), out int targetSizeInMB) || targetSizeInMB <= 0)
        {
            Console.WriteLine("Некорректный ввод. Введите положительное число.");
            return;
        }

        try
        {
            FileInfo fileInfo = new FileInfo(filePath);
            long currentSize = fileInfo.Length;

            // Casting to long before multiplying avoids int overflow: 3000 MB becomes 3145728000
            // bytes, which is past int's range.
            long targetSizeInBytes = (long)targetSizeInMB * 1024 * 1024;

            if (currentSize >= targetSizeInBytes)
            {
                Console.WriteLine("Файл уже имеет нужный размер или больше.");
                return;
            }

            // Append mode puts every write after the existing content, so that content stays as it
            // was.
            using (FileStream fs = new FileStream(filePath, FileMode.Append))
            {
                long bytesToAdd = targetSizeInBytes - currentSize;
                // The buffer is capped at 1 MiB, and a new array starts zero-filled. A 2.5 MiB gap
                // is therefore written in three chunks: 1 MiB, 1 MiB, then 0.5 MiB.
                byte[] emptyData = new byte[Math.Min(bytesToAdd, 1024 * 1024)];
                while (bytesToAdd > 0)
                {
                    int count = (int)Math.Min(bytesToAdd, emptyData.Length);
                    fs.Write(emptyData, 0, count);
                    bytesToAdd -= count;
                }
            }

            Console.WriteLine($"Файл успешно увеличен до {targetSizeInMB} МБ.");
        }
        catch (Exception ex)
        {
            Console.WriteLine("Произошла ошибка: " + ex.Message);
        }
    }
}
