using System;
using UnityEngine;
using Xunit;
using zaltevik;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FrameworkTests
{
	[Fact]
	public void InterpolatorsReachTheirEndValueAndCallBack()
	{
		Time.deltaTime = 0.02f;
		int finished = 0;
		Interpolator.OnFinished cb = () => finished++;
		Func<Interpolator, Interpolator> run = i => { for(int n = 0; n < 10000 && !i.isFinished(); n++) {} return i; };
		foreach(Interpolator i in new Interpolator[] { new LinearInterpolator(1f, 2f, 5f, cb), new PowInterpolator(1f, 2f, 5f, 3f, cb), new ElasticInterpolator(1f, 2f, 5f, 5f, 20f, cb) })
			Assert.Equal(5f, run(i).getValueAsFloat(), 3);
		foreach(Interpolator i in new Interpolator[] { new LinearInterpolator(0.5f, Vector2.zero, Vector2.one, cb), new PowInterpolator(0.5f, Vector2.zero, Vector2.one, 2f, cb), new ElasticInterpolator(0.5f, Vector2.zero, Vector2.one, 5f, 20f, cb) })
			Assert.Equal(1f, run(i).getValueAsVector2().y, 3);
		foreach(Interpolator i in new Interpolator[] { new LinearInterpolator(2f, Vector3.one, Vector3.zero, cb), new PowInterpolator(2f, Vector3.one, Vector3.zero, 2f, cb), new ElasticInterpolator(2f, Vector3.one, Vector3.zero, 5f, 20f, cb) })
			Assert.Equal(0f, run(i).getValueAsVector3().z, 3);
		Assert.Equal(9, finished);
	}

	[Fact]
	public void TexturesAreLoadedOnceAndFallBackToTheIcon()
	{
		ZaltevikTextureManager.DeleteDictionnaryEntries();
		Texture2D santa = ZaltevikTextureManager.GetTexture("Santa");
		Assert.Equal("Santa", santa.name);
		Assert.Same(santa, ZaltevikTextureManager.GetTexture("Santa"));
		Assert.Equal("icon_prilaro", ZaltevikTextureManager.GetTexture("no/such/texture").name);
	}
}
