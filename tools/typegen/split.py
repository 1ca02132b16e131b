import re,os,sys
src=open('/tmp/devcore_genout/GEN.cs').read()
blocks=re.findall(r'^namespace (\S+)\n\{\n(.*?)^\}\n',src,re.M|re.S)
usings=re.findall(r'^using ([^;]+);$',src,re.M)
out={}
for ns,body in blocks:
    types=re.findall(r'^    public .*?\n    \{\n.*?^    \}\n',body,re.M|re.S)
    for t in types:
        if ns.startswith('CYSAREX.Foundation') and 'global::CYSAREX.Service' not in t: proj='010_CYSAREXFoundation/Added'
        else: proj='006_CYSAREXService/Added'
        fn=os.path.join(proj,ns+'.cs')
        out.setdefault(fn,{}).setdefault(ns,[]).append(t)
for fn,bl in out.items():
    proj=fn.split('/')[0]
    us=[u for u in usings if u.startswith('CYSAREX.Foundation') or proj.startswith('006')]
    hdr='// Written from their callers in 006 (the use sites decide each type, kind and member, and only the\n// members called are declared); the project\'s files that held them are missing.\n'
    txt=hdr+''.join('using %s;\n'%u for u in us)+'using System;\nusing System.Collections.Generic;\n\n'
    for ns,ts in bl.items(): body=''.join(ts); txt+='namespace %s\n{\n%s}\n'%(ns,body)
    os.makedirs(os.path.dirname(fn),exist_ok=True)
    open(fn,'w').write(txt)
print(len(out))
