/*
 * Checks three standalone effect components in a fresh world from World.New: the 残影 afterimage,
 * the Ixmelia_AutoRandomSeed seeder and Ixmelia_FollowTarget. Each is set up on bare GameObjects
 * and advanced with Host.Run or Host.Frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EffectTests
    {
        [Fact]
        public void AfterimageSpawnsFadingCopiesWhileOnAndTheyFadeAfter()
        {
            World.New();
            var body = new GameObject("角色贴图");
            var sprite = body.AddComponent<SpriteRenderer>();
            sprite.sortingOrder = 5;
            var ghost = body.AddComponent<残影>();
            // A copy appears every 0.1 s and lasts 0.5 s, so in 0.35 s two to four copies can
            // exist, depending on frame timing.
            ghost.sr = sprite; ghost.durationTime = 0.5f; ghost.spawnTimeval = 0.1f;

            ghost.openGhoseEffect = true;
            body.transform.position = new Vector3(2, 1, 0);
            Host.Run(0.35f);
            var copies = Host.FindAll("ghost").ToList();
            Assert.InRange(copies.Count, 2, 4);
            // Copies sit one sorting order below the body's 5, start at its x of 2 and have some
            // transparency.
            Assert.All(copies, c => Assert.Equal(4, c.GetComponent<SpriteRenderer>().sortingOrder));
            Assert.Equal(2f, copies[0].transform.position.x);
            Assert.True(copies[0].GetComponent<SpriteRenderer>().color.a < 1f);

            ghost.openGhoseEffect = false;
            // 0.6 s is longer than a copy's 0.5 s life, so once spawning is off none is left.
            Host.Run(0.6f);
            Assert.Empty(Host.FindAll("ghost"));
        }

        [Fact]
        public void AutoRandomSeedTurnsSeedsOnAndReplaysWhatWasPlaying()
        {
            World.New();
            var effect = new GameObject("特效");
            var child = new GameObject("粒子");
            child.transform.SetParent(effect.transform);
            var ps = child.AddComponent<ParticleSystem>();
            ps.useAutoRandomSeed = false;
            ps.Play();
            var seeder = new GameObject("种子").AddComponent<Ixmelia_AutoRandomSeed>();
            // Systems under the target switch to auto seeds at once, and one that was already
            // playing is still playing; a system added later is switched after a frame but not
            // started.
            seeder.AddTarget(effect);
            Assert.True(ps.useAutoRandomSeed);
            Assert.True(ps.isPlaying);

            var later = new GameObject("后加粒子").AddComponent<ParticleSystem>();
            later.transform.SetParent(effect.transform);
            later.useAutoRandomSeed = false;
            Host.Frame();
            Assert.True(later.useAutoRandomSeed);
            Assert.False(later.isPlaying);
        }

        [Fact]
        public void FollowTargetCopiesPositionRotationAndScaleWithOffsets()
        {
            World.New();
            var bone = new GameObject("骨骼点").transform;
            bone.position = new Vector3(3, 4, 0);
            bone.rotation = Quaternion.Euler(0, 0, 90);
            bone.localScale = new Vector3(2, 2, 1);
            var follower = new GameObject("特效").AddComponent<Ixmelia_FollowTarget>();
            follower.target = bone;
            follower.positionOffset = new Vector3(1, 0, 0);
            follower.rotationOffset = new Vector3(0, 0, 90);
            follower.scaleOffset = new Vector3(0.5f, 1, 1);
            Host.Frame();
            // Worked: position (3,4,0) + (1,0,0) = (4,4,0), rotation 90 + 90 = 180, and scale
            // (2,2,1) × (0.5,1,1) = (1,2,1).
            Assert.Equal(new Vector3(4, 4, 0), follower.transform.position);
            Assert.Equal(180f, follower.transform.eulerAngles.z, 2);
            Assert.Equal(new Vector3(1, 2, 1), follower.transform.localScale);

            // With no target, the follower keeps its last position even though the bone moved.
            follower.target = null;
            bone.position = Vector3.zero;
            Host.Frame();
            Assert.Equal(new Vector3(4, 4, 0), follower.transform.position);
        }
    }
}
