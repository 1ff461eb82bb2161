/*
 * Produces a damped oscillation as the interpolation value. The value starts at 0 and overshoots
 * and settles around 1 as step grows, until the decay envelope falls below 0.005. Once it does,
 * the value snaps to 1 and isFinished reports completion.
 */
using UnityEngine;

namespace zaltevik
{
public class ElasticInterpolator : Interpolator
{
	private float damping;
	private float omega;

	private float X0 = 1;

	private float phasis = -Mathf.PI / 2;

	private float attenuation = 1;
	private float deltaAttenuation = 0.005f;
	
	public ElasticInterpolator() {}
	
	public ElasticInterpolator(float _speed, float _start, float _end, float _damping, float _omega, 
	                           OnFinished _cb) : base (_speed, _cb)
	{
		initElasticInterpolator(_damping, _omega);
		defineFloatInterpolator(_start, _end);
	}
			
	public ElasticInterpolator(float _speed, Vector2 _start, Vector2 _end, float _damping, float _omega, 
	                           OnFinished _cb) : base (_speed, _cb)
	{
		initElasticInterpolator(_damping, _omega);
		defineVector2Interpolator(_start, _end);
	}
	
	public ElasticInterpolator(float _speed, Vector3 _start, Vector3 _end, float _damping, float _omega, 
	                           OnFinished _cb) : base (_speed, _cb)
	{
		initElasticInterpolator(_damping, _omega);
		defineVector3Interpolator(_start, _end);
	}
	
	private void initElasticInterpolator(float _damping, float _omega)
	{
		damping = _damping;
		omega = _omega;
	}
	
	public override void computeNextInterpolatedValue()
	{
		attenuation = Mathf.Exp(-damping * step);
		// The phase of -π/2 makes sin equal -1 at step 0, giving 1 + (-1)(1) = 0. The envelope
		// drops below 0.005 once damping·step exceeds ln 200 (about 5.3); for damping 2 that
		// happens past step 2.65.
		interpolatedValue = X0 * (1 + Mathf.Sin(omega * step + phasis) * attenuation); 
		
		if(attenuation < deltaAttenuation)
			interpolatedValue = 1;
	}
	
	public override void reset ()
	{
		step = 0;
		attenuation = 1;
	}
	
	public override bool isFinished ()
	{
		bool result = attenuation < deltaAttenuation;

		// Until finished, each call advances the value through computeNextValue.
		if(result && cbOnFinished != null)
			cbOnFinished();
		else
			computeNextValue();
		
		return result;
	}
}
}
