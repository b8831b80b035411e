# k-means聚类，由 RF_Py.K_Means 调用
# 参数：infile n_clusters n_init max_iter random_state tol outfile title colNum
# 输出：前 colNum 列（名称等），类号，数据列
import sys

import pandas as pd
from sklearn.cluster import KMeans

infile, n_clusters, n_init, max_iter, random_state, tol, outfile, title, col_num = sys.argv[1:10]
header = None if title == 'None' else int(title)
col_num = int(col_num)
df = pd.read_csv(infile, header=header, skipinitialspace=True, dtype=str)
data = df.iloc[:, col_num:]
km = KMeans(n_clusters=int(n_clusters), n_init=int(n_init), max_iter=int(max_iter), tol=float(tol),
            random_state=None if random_state == 'None' else int(random_state))
labels = pd.Series(km.fit_predict(data.astype(float).values), index=df.index, name='类别')
out = pd.concat([df.iloc[:, :col_num], labels, data], axis=1)
out.to_csv(outfile, index=False, header=header is not None)
print(f'聚类完成，结果写入 {outfile}')
for k, n in labels.value_counts().sort_index().items():
    print(f'类别 {k}: {n} 行')
