/*
 * Settings for file-system loading; FileSystem rejects blank values of either property.
 */
namespace Cydetra.Enforcer.PAP.Store.FileSystem;

public class FileSystemOptions
{
    public string PolicyFileExtension { get; set; }
    
    public string ConfigFileName { get; set; } 
}
