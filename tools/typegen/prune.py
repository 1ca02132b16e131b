import re,subprocess,collections
for it in range(5):
    out=subprocess.run("dotnet build 006_CYSAREXService/CYSAREX.Service.csproj 2>&1",shell=True,capture_output=True,text=True).stdout
    errs=collections.defaultdict(set)
    for f,l in re.findall(r'(/work/wt/devcore/006_CYSAREXService/Added/[^(]+)\((\d+),\d+\): error',out): errs[f].add(int(l))
    if not errs: print('clean'); break
    for f,ls in errs.items():
        lines=open(f).read().split('\n'); drop=set()
        for l in ls:
            i=l-1
            while not lines[i].startswith('    public '): i-=1
            j=i
            while lines[j]!='    }': j+=1
            drop.update(range(i,j+1))
        open(f,'w').write('\n'.join(x for k,x in enumerate(lines) if k not in drop))
        print('pruned',f,len(drop))
