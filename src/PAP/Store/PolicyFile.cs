/*
 * One loaded file: its name (a full path from FileSystem), its text and whether it is a policy or
 * configuration file.
 */
namespace Cydetra.Enforcer.PAP.Store;

public class PolicyFile
{
    public PolicyFile(string name, string content, PolicyFileType contentType)
    {
        Name = name;
        Content = content;
        ContentType = contentType;
    }

    public string Name { get; }
    public string Content { get; }  
    
    public PolicyFileType ContentType { get; }
}
