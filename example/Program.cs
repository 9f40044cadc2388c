using System;

public class Program
{
    static void Main()
    {
        Console.Write(Host.Start("SampleScene"));
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Host.Run(line));
        }
    }
}
