/*
 * Pairs a file name with its content as a char array; string inputs are copied with ToCharArray,
 * while the char[] constructor keeps the caller's array.
 */
using Cydetra.Enforcer.PAP.Store;

namespace Cydetra.Enforcer.PAP;

internal class CompilationFile
{
    public CompilationFile(string fileName, char[] content)
    {
        FileName = fileName;
        Content = content;
    }

    public CompilationFile(string fileName, string content)
    {
        this.FileName = fileName;
        this.Content = content.ToCharArray();
    }

    public CompilationFile(PolicyFile file)
    {
        this.FileName = file.Name;
        this.Content = file.Content.ToCharArray();
    }

    public string FileName { get; }
    public char[] Content { get; }

    public int ContentLength => Content.Length;
}
