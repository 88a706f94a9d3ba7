/*
 * Drives one PhantomUnityParticle by hand on Unity's static clock, calling Start and Update
 * directly, and checks its transform, its mesh UVs and its report to the emitter against
 * hand-worked numbers.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PhantomUnityParticleTests
{
	private class RecordingEmitter : PhantomParticleEmitter
	{
		public List<GameObject> Finished = new List<GameObject>();

		public override void OnParticleFinished(GameObject particle)
		{
			this.Finished.Add(particle);
			base.OnParticleFinished(particle);
		}
	}

	[Fact]
	public void ParticleMovesWithTheClockAndTellsItsEmitterWhenItExpires()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		DrawUtils.eAspectRatio = AspectRatios.AR_4X3;
		GameObject go = new GameObject();
		go.AddComponent<MeshFilter>();
		PhantomUnityParticle p = go.AddComponent<PhantomUnityParticle>();
		RecordingEmitter emitter = go.AddComponent<RecordingEmitter>();
		p.emitter = emitter;
		p.Start();
		// The fields are assigned after Start, so these values are the ones the later Update calls
		// see.
		p.createTime = 0f;
		p.lifetime = 2000f;
		p.initialPosition = new PhantomPoint(0.5f, 0.5f);
		p.xVel = 0.1f;
		p.width = 0.1f;
		p.height = 0.2f;
		p.startScale = 1f;
		p.endScale = 1f;
		p.startFade = 1f;
		p.endFade = 1f;

		// 0.1 screen widths a second from the middle: 80 logical pixels right of it after 1 s.
		Time.time = 1f;
		// A width of 0.1 across the 800 logical pixels gives the expected scale of 80; lifetime is
		// in milliseconds, so 1 s is still inside its 2000.
		p.Update(0);
		Assert.Equal(80f, go.transform.position.x, 3);
		Assert.Equal(0f, go.transform.position.y, 3);
		Assert.Equal(80f, go.transform.localScale.x, 3);
		Assert.False(p.bExpired);

		Time.time = 2.5f;
		// 2500 ms is past the createTime of 0 plus the 2000 ms lifetime.
		p.Update(0);
		Assert.True(p.bExpired);
		Object.Destroy(p);
		Assert.Same(go, Assert.Single(emitter.Finished));
	}

	[Fact]
	public void TilemapParticleWrapsToItsFirstFrameAfterItsLast()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		DrawUtils.eAspectRatio = AspectRatios.AR_4X3;
		GameObject go = new GameObject();
		MeshFilter filter = go.AddComponent<MeshFilter>();
		PhantomUnityParticle p = go.AddComponent<PhantomUnityParticle>();
		p.Start();
		p.createTime = 0f;
		p.lifetime = 10000f;
		// Two frames at the start of a line of four, each a quarter of the texture wide, changing
		// every 100 ms.
		p.bUsesTilemap = true;
		p.tilemapFrameSize = new PhantomRect(0f, 0f, 0.25f, 1f);
		p.tilemapFramesPerLine = 4;
		p.tilemapFrameCount = 2;
		p.tileMapUpdateInterval = 100f;

		for (int i = 1; i <= 3; i++)
		{
			Time.time = i * 0.2f;
			p.Update(0);
			// Each Update comes 200 ms after the last, more than the 100 ms interval, and the
			// expected u goes 0.25, 0, 0.25: one frame forward per update, wrapping from frame 1
			// back to frame 0.
			Assert.Equal(i % 2 * 0.25f, filter.mesh.uv[0].x, 3);
		}
	}
}
