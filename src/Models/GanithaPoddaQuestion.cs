using System;

namespace Ganitha_Podda_2D.Models
{
    /// <summary>
    /// Plain record with public get/set properties only, so it can be filled through its setters.
    /// </summary>
    public class GanithaPoddaQuestion
    {
        public String Q { get; set; }
        public String A1 { get; set; }
        public String A2 { get; set; }
        public String A3 { get; set; }
        public String A4 { get; set; }
        public int CA { get; set; }
    }
}
