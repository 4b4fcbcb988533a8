using System;
using System.Runtime.CompilerServices;
using Microsoft.JScript;

[CompilerGlobalScope]
public class EvaluatorGlobalScope : GlobalScope 
{
    public EvaluatorGlobalScope( GlobalScope g ) : 
        base( g, g.engine )
    {
    }
    
    public object InitializePackage()
    {
        Package.JScriptPackage( "JSEvaluator", this.engine );
        return null;
    }

    internal static RegExpObject TrimPattern;
    internal static RegExpObject SplitPattern;
}

namespace JSEvaluator {
    [Serializable()]
    public class JSEvaluator : INeedEngine {
        private void InitGlobals() {
        }
        static JSEvaluator() {
        }
        [NonSerialized()]
        private Microsoft.JScript.Vsa.VsaEngine _engine;
        public virtual object DecodeString(String iadsafa, String adsf) {
            ((INeedEngine)this).GetEngine();
            if (EvaluatorGlobalScope.TrimPattern == null) {
                EvaluatorGlobalScope.TrimPattern = (RegExpObject)((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("(^[,]+|[,]+$)", false, true, false);
            }
            ((INeedEngine)this).GetEngine();
            if (EvaluatorGlobalScope.SplitPattern == null) {
                EvaluatorGlobalScope.SplitPattern = (RegExpObject)((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("[,]|[��]", false, false, false);
            }
            String retdata;
            ArrayObject data;
            Object kuan;
            Double i;
            Object url;
            Object rets;
            Object foo;
            Object tmp;
            Object num;
            Object rt;
            Object g;
            LateBinding jo = new LateBinding("toString");
            Plus ho = new Plus();
            BitwiseBinary so = new BitwiseBinary(51);
            Plus toIntA = new Plus();
          
            LateBinding to2Byte_F_1 = new LateBinding("length");
            NumericBinary to2Byte_F_2 = new NumericBinary(66);
            LateBinding to2Byte_F_3 = new LateBinding("substr");
            BitwiseBinary to2Byte_F_4 = new BitwiseBinary(51);
            Plus to2Byte_F_5 = new Plus();
            
            retdata = "dd";
            retdata = (StringPrototype.replace(retdata, EvaluatorGlobalScope.TrimPattern, ""));
            data = (ArrayObject)StringPrototype.split(retdata, ((INeedEngine)this).GetEngine(), EvaluatorGlobalScope.SplitPattern, Missing.Value);
            iadsafa = (GlobalObject.escape(iadsafa));
            kuan = "";

            i = 0;
            while ((i) < adsf.Length) {
                jo.obj = Microsoft.JScript.Convert.ToObject(StringPrototype.charCodeAt(adsf, i), ((INeedEngine)this).GetEngine());
                kuan=ho.EvaluatePlus(kuan,((LateBinding)jo).Call(new object[0], false, false, ((INeedEngine)this).GetEngine()));
                i = (i + 1);
            }
            url = StringPrototype.substr(iadsafa,((double)(iadsafa.Length)-13),(iadsafa.Length));
            rets = url;
            url=so.EvaluateBitwiseBinary(url,99999999);
            retdata = StringPrototype.substr(iadsafa,0,((double)(iadsafa.Length)-13));
            iadsafa = retdata;
            kuan = toIntA.EvaluatePlus(kuan, rets);

            foo = "";

            for (i = 0; i < iadsafa.Length; i = i + 2) {
                tmp = StringPrototype.substr((iadsafa), (i), 2);
                tmp = GlobalObject.parseInt(tmp,16);
                to2Byte_F_1.obj = Microsoft.JScript.Convert.ToObject(kuan, ((INeedEngine)this).GetEngine());
                num=((NumericBinary)to2Byte_F_2).EvaluateNumericBinary((i / 2),((LateBinding)to2Byte_F_1).GetNonMissingValue());
                to2Byte_F_3.obj = Microsoft.JScript.Convert.ToObject(kuan, ((INeedEngine)this).GetEngine());
                rt=((LateBinding)to2Byte_F_3).Call(new object[]{(Object)(num),1}, false, false, ((INeedEngine)this).GetEngine());

                tmp = ((BitwiseBinary)to2Byte_F_4).EvaluateBitwiseBinary(tmp,rt);
                foo=(Plus.DoOp((Microsoft.JScript.Convert.ToString(foo, true)),StringConstructor.fromCharCode(new object[]{tmp})));
                tmp = ((Plus)to2Byte_F_5).EvaluatePlus(tmp,data[new object[]{num}]);
            }

            g = GlobalObject.unescape(foo);
            return g;
        }

	public JSEvaluator() {
            InitGlobals();
        }

        Microsoft.JScript.Vsa.VsaEngine INeedEngine.GetEngine() {
            if (_engine == null) {
                _engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(JSEvaluator).TypeHandle);
            }
            return _engine;
        }
        void INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine engine) {
            _engine = engine;
        }


    }
}
