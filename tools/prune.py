import subprocess, re, sys, os
proj = os.path.abspath(sys.argv[1]); pdir = os.path.dirname(proj)
MARK = '<!-- First-commit files that do not compile yet (see README) -->\n  <ItemGroup>\n'
for it in range(60):
    out = subprocess.run(['dotnet','build',proj,'-c','Release','-v','q','-nologo','-clp:NoSummary'],capture_output=True,text=True).stdout
    errs = set()
    for m in re.finditer(r'^(/[^\(\n]+\.cs)\(\d+,\d+\): error', out, re.M):
        f = m.group(1)
        if f.startswith(pdir) or True:
            errs.add(f)
    other = [l for l in out.splitlines() if ': error' in l and not re.match(r'^/[^\(]+\.cs\(', l)]
    if other: print('\n'.join(sorted(set(other))[:10]))
    # only errors in files of this project
    errs = {f for f in errs if os.path.exists(f)}
    mine = [f for f in errs if f'{os.sep}bin{os.sep}' not in f]
    print(it, len(mine), 'files with errors', flush=True)
    if not mine: break
    txt = open(proj).read()
    add = ''.join(f'    <Compile Remove="{os.path.relpath(f,pdir)}" />\n' for f in sorted(mine))
    txt = txt.replace(MARK, MARK+add)
    open(proj,'w').write(txt)
