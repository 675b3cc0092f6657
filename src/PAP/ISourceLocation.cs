/*
 * Pairs a location string with a position and formats them for messages.
 */
namespace Cydetra.Enforcer.PAP
{
    internal interface IPolicySourceLocation
    {
        string Location { get; }
        SourcePosition Position { get; }
    }
    
    internal class PolicySourceLocation : IPolicySourceLocation
    {
        public string Location { get; }
        public SourcePosition Position { get; }
        
        public PolicySourceLocation(string location, SourcePosition position)
        {
            Location = location;
            Position = position;
        }

        public override string ToString()
        {
            return $"{this.Location}:{this.Position.Line},{this.Position.Column}"; 
        }
    }
}
