// Stand-in for the face-matching unit: one face it keeps (a person has up to FaceMatchingServer.MaxFacesPerPerson).
namespace FaceMatchingUnit
{
    public class RegisteredFace
    {
        public string PersonId { get; set; }
        public string FaceId { get; set; }
        public string Name { get; set; }
        public string AreaId { get; set; }
        public byte[] Image { get; set; }
        public string EyesPoint { get; set; }
        public string FacePosition { get; set; }
    }
}
