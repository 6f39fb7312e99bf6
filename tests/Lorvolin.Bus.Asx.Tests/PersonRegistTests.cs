/*
 * Registers faces for one person on a face-matching server that the test starts, then reads them
 * back and checks that registration stops at the maximum. The server is started first, and the
 * broker node is pointed at its port. Parameters and the check key are set next, and only then is
 * CommonUtil called.
 */
using FaceMatchingUnit;
using PersonRegist;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    public class PersonRegistTests
    {
        [Fact]
        public void FacesOfOnePersonAreRegisteredUntilTheMaximum()
        {
            using (var unit = new FaceMatchingServer())
            {
                unit.Start();
                XmlConfig.SetBrokerNode("127.0.0.1", unit.Port.ToString(), null, null);
                ParameterInfo.FixInitialize();
                JsonUtil.SetCheckKey("127.0.0.1");
                var person = new PersonData { name = "Visitor" };
                byte[] face = { 0xFF, 0xD8, 0xFF, 0xD9 };

                // The first face comes with four eye-point values and a face rectangle. The eye
                // points are read back as one comma-joined string on faces[0].
                Assert.True(CommonUtil.RegistFace(person, face, new[] { "40", "50", "80", "50" }, "20,20,120,120"));
                // A second face with no eye points and no rectangle is still accepted, which makes
                // two faces for the person.
                Assert.True(CommonUtil.RegistFace(person, face, null, null));
                var faces = CommonUtil.GetFaceList(person.rt_alarm_matching_info_id);
                Assert.Equal(2, faces.Count);
                Assert.Equal("Visitor", (string)faces[1].name);
                Assert.Equal("40,50,80,50", (string)faces[0].eyes_point);

                // Three more registrations bring the count to five, which must reach the maximum
                // checked below.
                for (int i = 0; i < 3; i++)
                {
                    Assert.True(CommonUtil.RegistFace(person, face, null, null));
                }
                // App refuses to open the window for one more face here; the unit refuses it too.
                Assert.True(CommonUtil.GetFaceList(person.rt_alarm_matching_info_id).Count >= UCRegistFaceImage.MAX_FACE_REGIST);
                // With the maximum reached, one more registration returns false.
                Assert.False(CommonUtil.RegistFace(person, face, null, null));
            }
        }
    }
}
